// Stand-in for the framework's WelmeVio.VHDContainer.AssemblyInitializer: registers the loader of virtual hard disk (VHD) files (a device stand-in: none is mounted here).
using WelmeVio.Core.CapabilitiesManagement;
using WelmeVio.Restore.CapabilitiesManagement;

namespace WelmeVio.VHDContainer
{
	/// <summary>Creating the first one registers this assembly's container loader.</summary>
	public class AssemblyInitializer
	{
		static AssemblyInitializer()
		{
			CapabilityRegistry<IDataContainerLoader>.Register(new DataContainerLoaderCapability(new UnmountedContainerLoader()));
		}
	}
}
