// Stand-in for the framework's WelmeVio.BA.BackupEngines.Daemons.Core: backup-engine service proxies (recorded only).
using WelmeVio.BA.Daemons.Core;

namespace WelmeVio.BA.BackupEngines.Daemons.Core
{
	public static class FlexibleMailboxDaemonProxy
	{
		internal static BADaemonCommandInvoker Instance { get; private set; }

		/// <summary>Whether the proxy would run the service in this process.</summary>
		internal static bool InProcess { get; private set; }

		public static void SetInstance(BADaemonCommandInvoker invoker, bool inProcess)
		{
			Instance = invoker;
			InProcess = inProcess;
		}
	}

	public static class BADaemonProxy
	{
		internal static BADaemonCommandInvoker Instance { get; private set; }

		public static void SetInstance(BADaemonCommandInvoker invoker)
		{
			Instance = invoker;
		}
	}
}
