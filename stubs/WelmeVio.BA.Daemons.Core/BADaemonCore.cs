// Stand-in for the framework's WelmeVio.BA.Daemons.Core: the backup service's invoker and proxy settings (recorded only).
using WelmeVio.Commands.Common;
using WelmeVio.IO.Remoting;

namespace WelmeVio.BA.Daemons.Core
{
	public class BADaemonCommandInvoker : CommandInvoker
	{
		public BADaemonCommandInvoker(IpcConnectionSpecification connection)
		{
			Connection = connection;
		}

		internal IpcConnectionSpecification Connection { get; private set; }
	}

	public static class FlexibleBADaemonProxy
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
}
