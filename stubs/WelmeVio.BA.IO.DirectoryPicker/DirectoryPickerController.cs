// Stand-in for the framework's WelmeVio.BA.IO.DirectoryPicker.DirectoryPickerController: one backup's folders and the user's checks.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeVio.BA.BackupSelections;
using Path = WelmeVio.Traverser.Path;
using FileInfo = WelmeVio.Traverser.FileInfo;

namespace WelmeVio.BA.IO.DirectoryPicker
{
	/// <summary>
	/// Builds the folder tree of one catalogue's files and keeps the checks as FileSelections.
	/// The tree and the list views both read and change the checks here.
	/// </summary>
	public class DirectoryPickerController
	{
		private readonly FileSelections fileSelections = new FileSelections();
		private readonly DirectoryPickerSelections selections = new DirectoryPickerSelections();
		private TreeNode selectedNode;

		public DirectoryPickerController(WelmeVio.FileCatalogue.FileCatalogue catalogue)
		{
			Root = new DirectoryPickerFolder(Path.FromString(string.Empty), string.Empty);
			foreach (KeyValuePair<Path, FileInfo> file in catalogue.Files)
				Root.AddFile(file.Key, file.Value);
			Root.Sort();
		}

		/// <summary>Raised when the checks change.</summary>
		public event EventHandler HasChangedChanged;

		public event EventHandler<SelectedNodeChangedEventArgs> SelectedNodeChanged;

		/// <summary>Holds the drives ("C:", or "/" for rooted paths) as its folders.</summary>
		public DirectoryPickerFolder Root { get; private set; }

		public FileSelections FileSelections
		{
			get { return fileSelections; }
		}

		public DirectoryPickerSelections Selections
		{
			get { return selections; }
		}

		/// <summary>The tree node the user is on; its Tag is the DirectoryPickerFolder shown in the list.</summary>
		public TreeNode SelectedNode
		{
			get { return selectedNode; }
			set
			{
				selectedNode = value;
				EventHandler<SelectedNodeChangedEventArgs> changed = SelectedNodeChanged;
				if (changed != null)
					changed(this, new SelectedNodeChangedEventArgs(value));
			}
		}

		public DirectoryPickerFolder SelectedFolder
		{
			get { return selectedNode == null ? null : selectedNode.Tag as DirectoryPickerFolder; }
		}

		/// <summary>True when at least one file of the backup is checked.</summary>
		public bool HasSelections
		{
			get { return !fileSelections.IsEmpty && Root.AnySelected(fileSelections); }
		}

		public bool IsSelected(Path path)
		{
			return fileSelections.IsSelected(path);
		}

		/// <summary>
		/// Checks or unchecks a file or a whole folder: the checks made below it are dropped, and an
		/// entry is kept only where it differs from what the folders above decide.
		/// </summary>
		public void SetSelected(Path path, bool selected)
		{
			foreach (Path below in Root.PathsBelow(path))
				fileSelections.Remove(below);
			fileSelections.Remove(path);
			if (fileSelections.IsSelected(path) != selected)
				fileSelections.Set(path, selected);
			OnHasChangedChanged();
		}

		/// <summary>Tells the views to show the checks and the selected folder again.</summary>
		public void RefreshContent()
		{
			OnHasChangedChanged();
			SelectedNode = selectedNode;
		}

		private void OnHasChangedChanged()
		{
			EventHandler changed = HasChangedChanged;
			if (changed != null)
				changed(this, EventArgs.Empty);
		}
	}

	/// <summary>One folder of the backup, with its subfolders and files.</summary>
	public class DirectoryPickerFolder
	{
		private readonly Dictionary<string, DirectoryPickerFolder> folderByName = new Dictionary<string, DirectoryPickerFolder>(StringComparer.OrdinalIgnoreCase);

		public DirectoryPickerFolder(Path path, string name)
		{
			Path = path;
			Name = name;
			Folders = new List<DirectoryPickerFolder>();
			Files = new List<KeyValuePair<Path, FileInfo>>();
		}

		public Path Path { get; private set; }

		public string Name { get; private set; }

		public List<DirectoryPickerFolder> Folders { get; private set; }

		public List<KeyValuePair<Path, FileInfo>> Files { get; private set; }

		internal void AddFile(Path file, FileInfo info)
		{
			string[] parts = file.Parts;
			bool rooted = parts.Length > 0 && parts[0] == "/";
			char separator = file.LogicalPath.IndexOf('\\') >= 0 ? '\\' : '/';
			DirectoryPickerFolder folder = this;
			string folderPath = string.Empty;
			for (int i = 0; i < parts.Length - 1; i++)
			{
				if (i == 0)
					folderPath = rooted ? "/" : parts[0] + separator;
				else
					folderPath += (i == 1 ? string.Empty : separator.ToString()) + parts[i];
				DirectoryPickerFolder child;
				if (!folder.folderByName.TryGetValue(parts[i], out child))
				{
					child = new DirectoryPickerFolder(Path.FromString(folderPath), parts[i]);
					folder.folderByName.Add(parts[i], child);
					folder.Folders.Add(child);
				}
				folder = child;
			}
			folder.Files.Add(new KeyValuePair<Path, FileInfo>(file, info));
		}

		internal void Sort()
		{
			Folders.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
			Files.Sort((a, b) => string.Compare(a.Key.Name, b.Key.Name, StringComparison.OrdinalIgnoreCase));
			foreach (DirectoryPickerFolder folder in Folders)
				folder.Sort();
		}

		/// <summary>The folders and files, in this folder and down the tree, that lie below path.</summary>
		internal IEnumerable<Path> PathsBelow(Path path)
		{
			foreach (KeyValuePair<Path, FileInfo> file in Files)
				if (path.Contains(file.Key) && !path.Equals(file.Key))
					yield return file.Key;
			foreach (DirectoryPickerFolder folder in Folders)
			{
				if (path.Contains(folder.Path) && !path.Equals(folder.Path))
					yield return folder.Path;
				foreach (Path below in folder.PathsBelow(path))
					yield return below;
			}
		}

		/// <summary>True when a file in this folder or below is selected.</summary>
		internal bool AnySelected(FileSelections selections)
		{
			foreach (KeyValuePair<Path, FileInfo> file in Files)
				if (selections.IsSelected(file.Key))
					return true;
			foreach (DirectoryPickerFolder folder in Folders)
				if (folder.AnySelected(selections))
					return true;
			return false;
		}

		/// <summary>True when this folder holds files and every one of them, down the tree, is selected.</summary>
		public bool IsWhollySelected(FileSelections selections)
		{
			foreach (KeyValuePair<Path, FileInfo> file in Files)
				if (!selections.IsSelected(file.Key))
					return false;
			foreach (DirectoryPickerFolder folder in Folders)
				if (!folder.IsWhollySelected(selections))
					return false;
			return Files.Count > 0 || Folders.Count > 0;
		}
	}

	public class SelectedNodeChangedEventArgs : EventArgs
	{
		public SelectedNodeChangedEventArgs(TreeNode selectedNode)
		{
			SelectedNode = selectedNode;
		}

		public TreeNode SelectedNode { get; private set; }
	}

	/// <summary>The picker's selections besides files: Exchange mailboxes (none here: no Exchange server is read).</summary>
	public class DirectoryPickerSelections
	{
		private readonly MailboxSelections mailboxSelections = new MailboxSelections();

		public MailboxSelections MailboxSelections
		{
			get { return mailboxSelections; }
		}
	}

	public class MailboxSelections
	{
		public bool HasActiveSelections
		{
			get { return false; }
		}

		/// <summary>The mailbox date range chosen on that server; null, since no mailbox is ever selected here.</summary>
		public ExchangeMailboxSelection GetExchangeMailboxSelectionByServername(string serverName)
		{
			return null;
		}
	}

	/// <summary>The range of mailbox items chosen for restore on one Exchange server.</summary>
	public class ExchangeMailboxSelection
	{
		public DateTime From { get; set; }

		public DateTime To { get; set; }
	}
}
