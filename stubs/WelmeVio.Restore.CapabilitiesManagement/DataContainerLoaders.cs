// Stand-in for the framework's WelmeVio.Restore.CapabilitiesManagement: loaders that mount data containers (e.g. VHD files) holding backups.
using System;
using System.Collections.Generic;

namespace WelmeVio.Restore.CapabilitiesManagement
{
	public interface IDataContainerLoader
	{
		/// <summary>
		/// Mounts the container at url when this loader recognises it: paths are the folders to look
		/// for catalogues in, and disposing unloader unmounts it. askPassword gets the container's
		/// id and returns its password.
		/// </summary>
		bool TryLoad(string url, out IDisposable unloader, out IEnumerable<string> paths, Func<string, string> askPassword);
	}

	/// <summary>The capability of loading one kind of data container, registered with CapabilityRegistry&lt;IDataContainerLoader&gt;.</summary>
	public class DataContainerLoaderCapability
	{
		private readonly IDataContainerLoader loader;

		public DataContainerLoaderCapability(IDataContainerLoader loader)
		{
			this.loader = loader;
		}

		public bool TryLoadContainer(string url, out IDisposable unloader, out IEnumerable<string> containerPaths, Func<string, string> askPassword)
		{
			return loader.TryLoad(url, out unloader, out containerPaths, askPassword);
		}
	}

	/// <summary>
	/// The loader of a kind of container this machine cannot mount (VHD files, Storleap images):
	/// a device stand-in that recognises no container.
	/// </summary>
	public class UnmountedContainerLoader : IDataContainerLoader
	{
		public bool TryLoad(string url, out IDisposable unloader, out IEnumerable<string> paths, Func<string, string> askPassword)
		{
			unloader = null;
			paths = new string[0];
			return false;
		}
	}
}
