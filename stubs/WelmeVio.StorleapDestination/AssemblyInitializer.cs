// Stand-in for the framework's WelmeVio.StorleapDestination.AssemblyInitializer: registers the loader of Storleap backup images (a device stand-in: none is mounted here).
using WelmeVio.Core.CapabilitiesManagement;
using WelmeVio.Restore.CapabilitiesManagement;

namespace WelmeVio.StorleapDestination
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
