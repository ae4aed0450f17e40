// Stand-in for the framework's WelmeVio.BA.Daemons: client-side set-up for the backup services (recorded only).
namespace WelmeVio.BA.Daemons
{
	public static class BADaemonRemotingConfiguration
	{
		internal static bool ClientConfigured { get; private set; }

		/// <summary>Would register the remoting channels; here it only records the call.</summary>
		public static void SetupRemotingAsClientWithChannels()
		{
			ClientConfigured = true;
		}
	}
}
