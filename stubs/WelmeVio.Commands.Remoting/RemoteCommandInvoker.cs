// Stand-in for the framework's WelmeVio.Commands.Remoting: an invoker for a service reached over IPC (never connected here).
using System;
using WelmeVio.Commands.Common;
using WelmeVio.IO.Remoting;

namespace WelmeVio.Commands.Remoting
{
	public class RemoteCommandInvoker : CommandInvoker
	{
		public RemoteCommandInvoker(IpcConnectionSpecification connection, Func<IpcConnectionSpecification, CommandInvoker> invokerFactory)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");
			if (invokerFactory == null)
				throw new ArgumentNullException("invokerFactory");

			Connection = connection;
			InvokerFactory = invokerFactory;
		}

		/// <summary>Where the service would be reached.</summary>
		internal IpcConnectionSpecification Connection { get; private set; }

		/// <summary>Builds the invoker used on the service's side of the connection.</summary>
		internal Func<IpcConnectionSpecification, CommandInvoker> InvokerFactory { get; private set; }
	}
}
