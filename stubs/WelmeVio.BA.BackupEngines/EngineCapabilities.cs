// Stand-in for the framework's WelmeVio.BA.BackupEngines: what a backup engine can do.
namespace WelmeVio.BA.BackupEngines
{
	public class EngineCapabilities
	{
	}
}
