// Stand-in for the framework's WelmeVio.BA.IO.DirectoryPicker.DPListView.DPListView: the selected folder's files with check boxes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WelmeVio.Text;
using Path = WelmeVio.Traverser.Path;
using FileInfo = WelmeVio.Traverser.FileInfo;

namespace WelmeVio.BA.IO.DirectoryPicker.DPListView
{
	/// <summary>
	/// Lists the files of the controller's selected folder (name, size, modified). A check mark
	/// shows whether the file is selected; checking or unchecking it changes the controller's selections.
	/// </summary>
	public class DPListView : ListView
	{
		private DirectoryPickerController controller;
		private bool showingChecks;

		public DPListView()
		{
			Columns.Add("Name", 220);
			Columns.Add("Size", 80, HorizontalAlignment.Right);
			Columns.Add("Modified", 130);
			FullRowSelect = true;
		}

		public DPListView(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Raised after the list was filled with a folder's files.</summary>
		public event EventHandler ListPopulated;

		[DefaultValue(null)]
		public DirectoryPickerController Controller
		{
			get { return controller; }
			set
			{
				if (controller == value)
					return;
				if (controller != null)
				{
					controller.SelectedNodeChanged -= controller_SelectedNodeChanged;
					controller.HasChangedChanged -= controller_HasChangedChanged;
				}
				controller = value;
				if (controller != null)
				{
					controller.SelectedNodeChanged += controller_SelectedNodeChanged;
					controller.HasChangedChanged += controller_HasChangedChanged;
				}
				ShowFolder();
			}
		}

		private void ShowFolder()
		{
			showingChecks = true;
			BeginUpdate();
			try
			{
				Items.Clear();
				DirectoryPickerFolder folder = controller == null ? null : controller.SelectedFolder;
				if (folder == null)
					return;
				foreach (KeyValuePair<Path, FileInfo> file in folder.Files)
				{
					ListViewItem item = new ListViewItem(new[] { file.Key.Name, SimpleByteSizeFormatter.FormatSize(file.Value.Size), file.Value.ModificationTime.ToString("g") });
					item.Tag = file.Key;
					item.Checked = controller.IsSelected(file.Key);
					Items.Add(item);
				}
			}
			finally
			{
				EndUpdate();
				showingChecks = false;
			}
			if (ListPopulated != null)
				ListPopulated(this, EventArgs.Empty);
		}

		private void controller_SelectedNodeChanged(object sender, SelectedNodeChangedEventArgs e)
		{
			ShowFolder();
		}

		private void controller_HasChangedChanged(object sender, EventArgs e)
		{
			showingChecks = true;
			try
			{
				foreach (ListViewItem item in Items)
				{
					bool isChecked = controller.IsSelected((Path)item.Tag);
					if (item.Checked != isChecked)
						item.Checked = isChecked;
				}
			}
			finally
			{
				showingChecks = false;
			}
		}

		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			base.OnItemChecked(e);
			Path path = e.Item.Tag as Path;
			if (!showingChecks && controller != null && path != null)
				controller.SetSelected(path, e.Item.Checked);
		}
	}
}
