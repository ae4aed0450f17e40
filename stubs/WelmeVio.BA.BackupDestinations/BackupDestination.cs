// Stand-in for the framework's WelmeVio.BA.BackupDestinations: the kinds of place a backup is kept.
using WelmeVio.BA.BackupDestinations.Portable;
using WelmeVio.FileCatalogue;
using WelmeVio.Traverser;

namespace WelmeVio.BA.BackupDestinations
{
	public abstract class BackupDestination : IBackupDestinationForFileCatalogues
	{
		private readonly DestinationActions actions = new DestinationActions();

		/// <summary>Mounting and unmounting; a folder on this machine needs neither.</summary>
		public virtual DestinationActions Actions
		{
			get { return actions; }
		}

		public virtual object InnerDestination
		{
			get { return null; }
		}

		public virtual IBackupDestinationForFileCatalogues WithInnerDestination(IBackupDestinationWithDestinationPath inner)
		{
			return inner;
		}
	}

	/// <summary>A backup destination reached through a folder path, kept in its disk pool.</summary>
	public abstract class DirectoryBackupDestination : BackupDestination, IBackupDestinationWithDestinationPath
	{
		private readonly HardDrivePool pool = new HardDrivePool();

		public string DestinationPath
		{
			get { return pool.DestinationPath; }
			set { pool.DestinationPath = value; }
		}

		public override object InnerDestination
		{
			get { return pool; }
		}

		public override string ToString()
		{
			return DestinationPath ?? string.Empty;
		}
	}

	public class DestinationActions
	{
		public virtual void Mount()
		{
		}

		public virtual void Unmount()
		{
		}
	}

	/// <summary>An S3 rsync server (not reachable here: no backup of the sample uses it).</summary>
	public class S3RsyncServer : BackupDestination
	{
	}

	/// <summary>An iSCSI imaging target (a device: not reachable here).</summary>
	public class ISCSIForImaging : BackupDestination
	{
	}

	public interface IBackupDestinationWithRemotePath : IBackupDestinationForFileCatalogues
	{
		ICygwinPath RemotePath { get; }
	}
}
