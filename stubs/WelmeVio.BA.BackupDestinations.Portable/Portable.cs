// Stand-in for the framework's WelmeVio.BA.BackupDestinations.Portable: removable disks and tape drives.
using System.Text.RegularExpressions;
using WelmeVio.BA.BackupEngines;

namespace WelmeVio.BA.BackupDestinations.Portable
{
	/// <summary>The disks a backup may be on, and the path of the backup on them.</summary>
	public class HardDrivePool
	{
		public string DestinationPath { get; set; }

		/// <summary>True when the path starts with a drive letter, as on a local or removable disk.</summary>
		public bool IsLocal()
		{
			return DestinationPath != null && Regex.IsMatch(DestinationPath, "^[A-Za-z]:");
		}
	}

	public class HardDrivePoolForDirectory : DirectoryBackupDestination
	{
		public HardDrivePoolForDirectory(EngineCapabilities capabilities)
		{
			EngineCapabilities = capabilities;
		}

		public EngineCapabilities EngineCapabilities { get; private set; }
	}

	/// <summary>A tape drive (a device: none is found on this machine).</summary>
	public class DirectTapeDrive : BackupDestination
	{
		public DirectTapeDrive(EngineCapabilities capabilities)
		{
			EngineCapabilities = capabilities;
		}

		public EngineCapabilities EngineCapabilities { get; private set; }

		public string SymbolicName { get; set; }

		public string DriveName { get; set; }

		public override string ToString()
		{
			return DriveName;
		}
	}
}
