// Stand-in for the framework's WelmeVio.IO.Remoting: the volume service's connection settings (nothing connects here).
using WelmeVio.Commands.Common;
using WelmeVio.Commands.Remoting;

namespace WelmeVio.IO.Remoting
{
	/// <summary>The IPC channel of the product's services.</summary>
	public class IpcConnectionSpecification
	{
		public IpcConnectionSpecification()
		{
			PortName = "WelmeVio.Daemons";
		}

		internal string PortName { get; private set; }
	}

	/// <summary>Holds the invoker the volume commands would go through.</summary>
	public static class VolumeRemotingProxy
	{
		internal static RemoteCommandInvoker Instance { get; private set; }

		public static void SetInstance(RemoteCommandInvoker invoker)
		{
			Instance = invoker;
		}
	}

	/// <summary>The volume service's side of a connection.</summary>
	public class VolumeRemotableCommandInvoker : CommandInvoker
	{
		private VolumeRemotableCommandInvoker(IpcConnectionSpecification connection)
		{
			Connection = connection;
		}

		internal IpcConnectionSpecification Connection { get; private set; }

		public static VolumeRemotableCommandInvoker CreateInstance(IpcConnectionSpecification connection)
		{
			return new VolumeRemotableCommandInvoker(connection);
		}
	}
}
