// Stand-in for the framework's WelmeVio.Daemons.StandardLogging: the logging service's proxy settings (recorded only).
using WelmeVio.Commands.Common;

namespace WelmeVio.Daemons.StandardLogging
{
	public static class StandardLoggingDaemonProxy
	{
		internal static CommandInvoker Instance { get; private set; }

		/// <summary>Whether log entries would go to the logging service.</summary>
		public static bool UseServer { get; set; }

		public static void SetInstance(CommandInvoker invoker)
		{
			Instance = invoker;
		}
	}
}
