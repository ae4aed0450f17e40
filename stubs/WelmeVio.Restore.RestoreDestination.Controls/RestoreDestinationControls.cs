// Stand-in for the framework's WelmeVio.Restore.RestoreDestination.Controls: the controls that pick a restore destination.
using System;
using System.Windows.Forms;
using WelmeVio.Windows.Forms;

namespace WelmeVio.Restore.RestoreDestination.Controls
{
	/// <summary>Nothing to pick and no destination. Under 5 pixels high, so hosts show nothing for it.</summary>
	public class EmptyRestoreDestinationControl : Control, IRestoreDestinationControl
	{
		public EmptyRestoreDestinationControl()
		{
			Size = new System.Drawing.Size(0, 0);
		}

		public event EventHandler<RestoreDestinationChangedEventArgs> DestinationChanged;

		public IRestoreDestination GetRestoreDestination()
		{
			return null;
		}
	}

	/// <summary>The original location: nothing to pick. Under 5 pixels high, so hosts take its destination at once.</summary>
	public class OriginalLocationRestoreDestinationControl : Control, IRestoreDestinationControl
	{
		public OriginalLocationRestoreDestinationControl()
		{
			Size = new System.Drawing.Size(0, 0);
		}

		public event EventHandler<RestoreDestinationChangedEventArgs> DestinationChanged;

		public IRestoreDestination GetRestoreDestination()
		{
			return new OriginalLocationRestoreDestination();
		}
	}

	/// <summary>Another folder: a folder box with Browse. Each change of the folder text raises DestinationChanged.</summary>
	public class FolderRestoreDestinationControl : UserControl, IRestoreDestinationControl
	{
		private readonly Label folderLabel = new Label();
		private readonly TextBoxWithBrowse folderTextBoxWithBrowse = new TextBoxWithBrowse();

		public FolderRestoreDestinationControl()
		{
			folderLabel.Text = "Restore the files (in their folders) below this folder:";
			folderLabel.AutoSize = true;
			folderLabel.Dock = DockStyle.Top;
			folderLabel.Padding = new Padding(0, 3, 0, 3);
			folderTextBoxWithBrowse.Name = "folderTextBoxWithBrowse";
			folderTextBoxWithBrowse.Dock = DockStyle.Top;
			folderTextBoxWithBrowse.BrowseMode = BrowseModeType.Local;
			folderTextBoxWithBrowse.BrowseForText = "Select the folder to restore to...";
			folderTextBoxWithBrowse.TextChanged += delegate { OnDestinationChanged(); };
			Controls.Add(folderTextBoxWithBrowse);
			Controls.Add(folderLabel);
			Height = 50;
		}

		/// <summary>The folder typed or browsed to.</summary>
		public string Folder
		{
			get { return folderTextBoxWithBrowse.Text; }
			set { folderTextBoxWithBrowse.Text = value; }
		}

		public event EventHandler<RestoreDestinationChangedEventArgs> DestinationChanged;

		/// <summary>The folder destination, or null while no folder is typed.</summary>
		public IRestoreDestination GetRestoreDestination()
		{
			string folder = Folder.Trim();
			return folder.Length == 0 ? null : new FolderRestoreDestination(folder);
		}

		private void OnDestinationChanged()
		{
			EventHandler<RestoreDestinationChangedEventArgs> handler = DestinationChanged;
			if (handler != null)
				handler(this, new RestoreDestinationChangedEventArgs(GetRestoreDestination()));
		}
	}
}
