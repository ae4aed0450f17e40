// Stand-in for the framework's WelmeVio.BA.BackupDestinations.Fixed: a local folder and a NAS share.
using WelmeVio.BA.BackupEngines;
using WelmeVio.BA.BackupEngines.FileCopy;

namespace WelmeVio.BA.BackupDestinations.Fixed
{
	public class LocalDirectoryForDirectory : DirectoryBackupDestination
	{
		public LocalDirectoryForDirectory(EngineCapabilities capabilities)
		{
			EngineCapabilities = capabilities;
		}

		public EngineCapabilities EngineCapabilities { get; private set; }
	}

	/// <summary>A NAS share, read through its path as a folder.</summary>
	public class NASForDirectory : DirectoryBackupDestination
	{
		public NASForDirectory(EngineCapabilities capabilities, FileCopyEngine engine)
		{
			EngineCapabilities = capabilities;
			Engine = engine;
		}

		public EngineCapabilities EngineCapabilities { get; private set; }

		public FileCopyEngine Engine { get; private set; }
	}
}
