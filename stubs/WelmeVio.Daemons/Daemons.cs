// Stand-in for the framework's WelmeVio.Daemons: client-side set-up for the product's services (recorded only).
using WelmeVio.Commands.Common;

namespace WelmeVio.Daemons
{
	public static class WelmeVioDaemonRemotingConfiguration
	{
		internal static bool ClientConfigured { get; private set; }

		/// <summary>Would register the remoting channels; here it only records the call.</summary>
		public static void SetupRemotingAsClientWithChannels()
		{
			ClientConfigured = true;
		}
	}

	public static class CommandDaemonProxy
	{
		internal static CommandInvoker Instance { get; private set; }

		public static void SetInstance(CommandInvoker invoker)
		{
			Instance = invoker;
		}
	}
}
