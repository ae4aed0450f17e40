// Stand-in for the framework's WelmeVio.Restore.PathBasedRestorer: a file-copy restorer that copies the selected files out of the backup location.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;
using WelmeVio.Replicator;
using WelmeVio.Replicator.TreeReplicator;
using WelmeVio.Restore.RestoreDestination;
using WelmeVio.Traverser;
using WelmeVio.Traverser.BackupSelections;
using FileInfo = WelmeVio.Traverser.FileInfo;
using Path = WelmeVio.Traverser.Path;

namespace WelmeVio.Restore
{
	/// <summary>
	/// One task per catalogue. For each selected file, copies FileCatalogue.GetStoredPath(backup root,
	/// original path) to the destination's path for it, with the file name passed through FileRenamer.
	/// The backup root is the catalogue's BackupDestination path at the time Restore() runs.
	/// </summary>
	public class PathBasedRestorer : Restorer
	{
		public PathBasedRestorer(RestoreSelections selections, IPasswordPrompter<CatalogueID> passwordPrompter)
			: base(selections, passwordPrompter)
		{
			OverwriteExisting = true;
			foreach (WelmeVio.Traverser.Traverser traverser in selections.Traverser)
			{
				FileCatalogueTraverser catalogueTraverser = traverser as FileCatalogueTraverser;
				TaskList.Add(new PathBasedRestoreTask(catalogueTraverser != null ? catalogueTraverser.FileCatalogue : Catalogue, traverser));
			}
		}

		/// <summary>When false, a file that already exists at the destination is kept and not copied.</summary>
		public bool OverwriteExisting { get; set; }

		/// <summary>A version name for a restored file: ("report.txt", 2) gives "report (2).txt". A negative index keeps the name.</summary>
		public static string GetFileVersionName(string fileName, int index)
		{
			if (index < 0 || string.IsNullOrEmpty(fileName))
				return fileName;
			string extension = System.IO.Path.GetExtension(fileName);
			string stem = fileName.Substring(0, fileName.Length - extension.Length);
			if (stem.Length == 0)
			{
				stem = fileName;
				extension = string.Empty;
			}
			return string.Format("{0} ({1}){2}", stem, index, extension);
		}

		public override Control GetRestoreOptionsControl()
		{
			return new RestoreOptionsControl(this);
		}

		public override ulong GetRestoreSize()
		{
			ulong size = 0;
			foreach (RestoreTask task in Tasks)
				foreach (KeyValuePair<Path, FileInfo> file in SelectedFiles(((PathBasedRestoreTask)task).Traverser))
					size += file.Value.Size;
			return size;
		}

		public override void Restore()
		{
			foreach (RestoreTask task in Tasks)
				RestoreCatalogue((PathBasedRestoreTask)task);
		}

		private void RestoreCatalogue(PathBasedRestoreTask task)
		{
			WelmeVio.FileCatalogue.FileCatalogue catalogue = task.Catalogue;

			// A wrong password stops this catalogue before it starts; the caller asks for another one and calls Restore again.
			if (catalogue.IsPasswordProtected && !catalogue.CheckPassword(GetPassword(catalogue.CatalogueID)))
			{
				OnError(Path.FromString(string.Empty), new PasswordError(string.Format("The backup {0} is password protected and the password is missing or wrong", task.Key)));
				return;
			}

			OnStartTask(task);

			IBackupDestinationWithDestinationPath location = catalogue.BackupDestination as IBackupDestinationWithDestinationPath;
			if (location == null || string.IsNullOrEmpty(location.DestinationPath))
			{
				OnError(Path.FromString(string.Empty), new RestoreError(string.Format("The backup location {0} cannot be read as a folder", catalogue.BackupDestination)));
				OnEndTask(task, TaskOutcome.Failed);
				return;
			}

			string backupRoot = location.DestinationPath;
			IRestoreDestination destination = RestoreDestination ?? new OriginalLocationRestoreDestination();
			OnLogMessage(string.Format("Restoring from {0} to {1}", backupRoot, destination));

			int restored = 0;
			bool failed = false;
			bool cancelled = false;
			CancelManager.CancelEnabled = true;
			foreach (KeyValuePair<Path, FileInfo> file in SelectedFiles(task.Traverser))
			{
				if (CancelManager.Cancelled)
				{
					CancelManager.Acknowledge();
					cancelled = true;
					break;
				}

				if (RestoreFile(backupRoot, destination, file.Key, file.Value))
					restored++;
				else
					failed = true;
			}
			CancelManager.CancelEnabled = false;

			OnLogMessage(string.Format("{0} files restored", restored));
			OnEndTask(task, failed ? TaskOutcome.Failed : cancelled ? TaskOutcome.Cancelled : TaskOutcome.Completed);
		}

		/// <summary>Copies one file; false (after raising Error) when it could not be restored.</summary>
		private bool RestoreFile(string backupRoot, IRestoreDestination destination, Path original, FileInfo info)
		{
			string source = WelmeVio.FileCatalogue.FileCatalogue.GetStoredPath(backupRoot, original);
			if (!File.Exists(source))
			{
				OnError(original, new RestoreError("The file is missing from the backup: " + source));
				return false;
			}

			string target = Rename(destination.GetRestorePath(original));
			try
			{
				if (!OverwriteExisting && File.Exists(target))
				{
					OnLogMessage("Kept the existing file " + target);
					return true;
				}

				string folder = System.IO.Path.GetDirectoryName(target);
				if (!string.IsNullOrEmpty(folder))
					Directory.CreateDirectory(folder);
				File.Copy(source, target, true);
				File.SetLastWriteTime(target, info.ModificationTime);
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
			{
				OnError(original, new RestoreError(e.Message));
				return false;
			}

			OnFileRestored(original, info.Size);
			return true;
		}

		/// <summary>The target path with its last component passed through FileRenamer.</summary>
		private string Rename(string target)
		{
			if (FileRenamer == null)
				return target;
			int cut = Math.Max(target.LastIndexOf('/'), target.LastIndexOf('\\')) + 1;
			return target.Substring(0, cut) + FileRenamer(new Path.Component(target.Substring(cut))).ToString();
		}

		/// <summary>The files of traverser that the user's selections hold (plus any VSS component files).</summary>
		private IEnumerable<KeyValuePair<Path, FileInfo>> SelectedFiles(WelmeVio.Traverser.Traverser traverser)
		{
			SelectionInfo selectionInfo = SelectionInfo.FromSelections(new PathSelections(Selections.FileTraverserSelections));
			Filter filter = new SelectionFilter(selectionInfo.LookupDirectory(traverser.GetPath()));
			filter |= RestoreManager.GetVssIncludeFilter(Catalogue, Selections.VssSelections);
			return new FilterTraverser(filter, traverser).GetAllFilesAndFileInfos();
		}
	}

	/// <summary>The restorer's options: one "Overwrite existing files" check box.</summary>
	public class RestoreOptionsControl : UserControl
	{
		private readonly CheckBox overwriteCheckBox = new CheckBox();
		private readonly PathBasedRestorer restorer;

		public RestoreOptionsControl(PathBasedRestorer restorer)
		{
			this.restorer = restorer;
			overwriteCheckBox.Text = "Overwrite existing files";
			overwriteCheckBox.AutoSize = true;
			overwriteCheckBox.Location = new System.Drawing.Point(3, 3);
			overwriteCheckBox.Checked = restorer.OverwriteExisting;
			overwriteCheckBox.CheckedChanged += delegate { this.restorer.OverwriteExisting = overwriteCheckBox.Checked; };
			Controls.Add(overwriteCheckBox);
			Height = 26;
		}
	}
}
