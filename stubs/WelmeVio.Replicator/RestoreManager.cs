// Stand-in for the framework's WelmeVio.Replicator.RestoreManager: VSS filters and service events of a restore (no VSS writers or services here).
using System;
using WelmeVio.Traverser;
using WelmeVio.VSSInterop;

namespace WelmeVio.Replicator
{
	public class RestoreManager
	{
		/// <summary>
		/// The files that the selected VSS components need on top of the user's selection. There are
		/// no VSS components here, so this is null: a null filter adds nothing when ORed in.
		/// </summary>
		public static Filter GetVssIncludeFilter(WelmeVio.FileCatalogue.FileCatalogue catalogue, object vssSelections)
		{
			return null;
		}

		/// <summary>A Windows service that a VSS writer needs stopped or started during a restore.</summary>
		public class ServiceEventArgs : EventArgs
		{
			public ServiceEventArgs(string serviceName, WriterMetadata writerMetadata)
			{
				ServiceName = serviceName;
				WriterMetadata = writerMetadata;
			}

			public string ServiceName { get; private set; }

			public WriterMetadata WriterMetadata { get; private set; }
		}

		public class ServiceErrorEventArgs : EventArgs
		{
			public ServiceErrorEventArgs(string errorMessage, WriterMetadata writerMetadata)
			{
				ErrorMessage = errorMessage;
				WriterMetadata = writerMetadata;
			}

			public string ErrorMessage { get; private set; }

			public WriterMetadata WriterMetadata { get; private set; }
		}
	}
}
