// Stand-in for the framework's WelmeVio.Windows.Forms: a folder picker over the standard folder dialog.
using System;
using System.Windows.Forms;
using WelmeVio.IO;

namespace WelmeVio.Windows.Forms
{
	[Flags]
	public enum FolderBrowserFlags
	{
		None = 0,
		/// <summary>Any folder may be picked, local or on the network (the standard dialog's behaviour).</summary>
		BrowseForEverything = 1
	}

	public class FolderBrowser
	{
		private readonly SpecialFolderType root;
		private readonly string description;
		private readonly FolderBrowserFlags flags;

		public FolderBrowser(SpecialFolderType root, string description, FolderBrowserFlags flags)
		{
			this.root = root;
			this.description = description;
			this.flags = flags;
		}

		/// <summary>The folder picked by the last successful <see cref="Show"/>.</summary>
		public string Path { get; private set; }

		/// <summary>Shows the dialog; true when the user picked a folder.</summary>
		public bool Show(IWin32Window owner)
		{
			using (var dialog = new FolderBrowserDialog())
			{
				dialog.Description = description ?? string.Empty;
				dialog.RootFolder = ToSpecialFolder(root);
				dialog.ShowNewFolderButton = (flags & FolderBrowserFlags.BrowseForEverything) != 0;

				if (dialog.ShowDialog(owner) != DialogResult.OK)
					return false;

				Path = dialog.SelectedPath;
				return true;
			}
		}

		/// <summary>The system folder of the same name; the desktop for None or one it does not know.</summary>
		internal static Environment.SpecialFolder ToSpecialFolder(SpecialFolderType folder)
		{
			Environment.SpecialFolder result;
			if (folder.ToString() != "None" && Enum.TryParse(folder.ToString(), out result))
				return result;
			return Environment.SpecialFolder.Desktop;
		}
	}
}
