/*
 * Builds backup destination objects from a filesystem path or a tape drive. The one-path overload
 * picks a medium type from the drive behind the path and passes it to the typed overload. The
 * typed overload creates the matching destination, sets its path, and wraps it in the original
 * destination when one is given. Tape devices get a direct tape destination with both names set.
 */
using WelmeVio.BA.BackupDestinations.Fixed;
using WelmeVio.BA.BackupDestinations.Portable;
using WelmeVio.BA.BackupEngines.FileCopy;
using WelmeVio.BA.BackupEngines;
using WelmeVio.FileCatalogue;
using WelmeVio.IO;

namespace ZalreRa.Sources
{
	public class SourceHelper
	{
		public static IBackupDestinationWithDestinationPath GetDestinationFromPath(string path, IBackupDestinationForFileCatalogues originalDestination)
		{
			//See if we can find either an external or network drive based on path
			if(path != null && path.Length > 0)
			{
				// The first character is read as a drive letter. USB or FireWire is tested before
				// the remote check, so for example "E:\Backups" on a USB disk maps to
				// MediumType.USB.
				if(Drive.IsUSBOrFirewire(path[0]))
				{
					return GetDestinationFromPath(path, WelmeVio.FileCatalogue.FileCatalogue.MediumType.USB, originalDestination);
				}
				else if(Drive.GetDriveType(path) == DriveType.Remote)
				{
					return GetDestinationFromPath(path, WelmeVio.FileCatalogue.FileCatalogue.MediumType.NetDrive, originalDestination);
				}
			}
			// A null or empty path also falls through to here, and the typed overload returns null
			// for it.
			return GetDestinationFromPath(path, WelmeVio.FileCatalogue.FileCatalogue.MediumType.Unknown, originalDestination);
		}

		public static IBackupDestinationWithDestinationPath GetDestinationFromPath(string path, WelmeVio.FileCatalogue.FileCatalogue.MediumType preferredType, IBackupDestinationForFileCatalogues originalDestination)
		{
			if(string.IsNullOrEmpty(path))
			{
				return null;
			}

			IBackupDestinationWithDestinationPath rval;

			// Unknown, and any medium type without its own case, falls to the default local
			// directory destination.
			switch (preferredType)
			{
				case FileCatalogue.MediumType.USB:
					rval = new HardDrivePoolForDirectory(new EngineCapabilities());
					break;
				case FileCatalogue.MediumType.NetDrive:
					FileCopyEngine engine = new FileCopyEngine();
					// The NAS destination gets the capabilities of the same engine instance it is
					// given.
					rval = new NASForDirectory(engine.EngineCapabilities, engine);
					break;
				default:
					rval = new LocalDirectoryForDirectory(new EngineCapabilities());
					break;

			}

			// The path is set before wrapping. With an originalDestination, the result is whatever
			// its WithInnerDestination returns, cast back to the path-bearing interface.
			rval.DestinationPath = path;
			if(originalDestination!=null)
				return (IBackupDestinationWithDestinationPath)originalDestination.WithInnerDestination(rval);
			else
				return rval;
		}

		public static IBackupDestinationForFileCatalogues GetDestinationFromTapeDevice(string driveName, string symbolicName)
		{
			DirectTapeDrive dtd = new DirectTapeDrive(new EngineCapabilities());

			dtd.SymbolicName = symbolicName;
			// Both names are set only when provided as arguments; either may be null.
			dtd.DriveName = driveName;

			return dtd;
		}
	}
}
