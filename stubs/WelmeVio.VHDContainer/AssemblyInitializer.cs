// Stand-in for the framework's WelmeVio.VHDContainer.AssemblyInitializer: registers the loader of virtual hard disk (VHD) files (a device stand-in: none is mounted here).
using System;
using System.Collections.Generic;
using WelmeVio.Core.CapabilitiesManagement;
using WelmeVio.Restore.CapabilitiesManagement;

namespace WelmeVio.VHDContainer
{
	/// <summary>Creating one registers this assembly's container loader, once.</summary>
	public class AssemblyInitializer
	{
		private static readonly object sync = new object();
		private static bool registered;

		public AssemblyInitializer()
		{
			lock (sync)
			{
				if (registered)
					return;
				CapabilityRegistry<IDataContainerLoader>.Register(new DataContainerLoaderCapability(new VhdContainerLoader()));
				registered = true;
			}
		}
	}

	/// <summary>Recognises no container: VHD files are not mounted on this machine.</summary>
	internal class VhdContainerLoader : IDataContainerLoader
	{
		public bool TryLoad(string url, out IDisposable unloader, out IEnumerable<string> paths, Func<string, string> askPassword)
		{
			unloader = null;
			paths = new string[0];
			return false;
		}
	}
}
