// Stand-in for the framework's WelmeVio.Restore tasks: one restore task per backup catalogue.
using WelmeVio.Restore.RestoreDestination;

namespace WelmeVio.Restore
{
	public class RestoreTask
	{
		public RestoreTask(string key)
		{
			Key = key ?? string.Empty;
		}

		/// <summary>Names the task in progress texts and reports.</summary>
		public string Key { get; private set; }

		public override string ToString()
		{
			return Key;
		}
	}

	/// <summary>Restores the selected files of one catalogue by their paths.</summary>
	public class PathBasedRestoreTask : RestoreTask
	{
		public PathBasedRestoreTask(WelmeVio.FileCatalogue.FileCatalogue catalogue, WelmeVio.Traverser.Traverser traverser)
			: base(string.IsNullOrEmpty(catalogue.Label) ? catalogue.JobName : catalogue.JobName + " - " + catalogue.Label)
		{
			Catalogue = catalogue;
			Traverser = traverser;
			RenameIndex = -1;
			OriginalToDescription = string.Empty;
			RestoreFromDescription = string.Empty;
		}

		public WelmeVio.FileCatalogue.FileCatalogue Catalogue { get; private set; }

		/// <summary>The files of the catalogue, before the selection is applied.</summary>
		public WelmeVio.Traverser.Traverser Traverser { get; private set; }

		/// <summary>Where the files go, e.g. "Original location" or "Folder /tmp/out".</summary>
		public string OriginalToDescription { get; private set; }

		/// <summary>Where the files are read from: the backup's location.</summary>
		public string RestoreFromDescription { get; private set; }

		/// <summary>-1 keeps file names; 0 or more gives each restored file a version name (see PathBasedRestorer.GetFileVersionName).</summary>
		public int RenameIndex { get; set; }

		public void UpdateOriginalToDescription(Restorer restorer)
		{
			IRestoreDestination destination = restorer.RestoreDestination ?? new OriginalLocationRestoreDestination();
			OriginalToDescription = destination.ToString();
		}

		public void UpdateRestoreFromDescription(Restorer restorer)
		{
			object location = Catalogue.BackupDestination;
			RestoreFromDescription = location == null ? string.Empty : location.ToString();
		}
	}
}
