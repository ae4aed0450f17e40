// Stand-in for the framework's WelmeVio.BA.IO.DirectoryPicker.DPTreeView.CustomTreeView: a backup's folder tree with check boxes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeVio.BA.IO.DirectoryPicker.DPTreeView
{
	/// <summary>
	/// Shows the controller's folders. A node is checked when every file below it is selected;
	/// checking a node selects (or clears) its whole folder, and selecting a node shows its files
	/// in the list view.
	/// </summary>
	public class CustomTreeView : TreeView
	{
		private DirectoryPickerController controller;
		private DPListView.DPListView fileDetailListView;
		private readonly List<NodeType> disabledTypes = new List<NodeType>();
		private bool showingChecks;

		public event Action<Exception> ErrorPopulatingTree;

		[DefaultValue(null)]
		public DirectoryPickerController Controller
		{
			get { return controller; }
			set
			{
				if (controller != null)
					controller.HasChangedChanged -= controller_HasChangedChanged;
				controller = value;
				if (controller != null)
					controller.HasChangedChanged += controller_HasChangedChanged;
				if (fileDetailListView != null)
					fileDetailListView.Controller = controller;
			}
		}

		/// <summary>The list that shows the selected folder's files; it is given this tree's controller.</summary>
		[DefaultValue(null)]
		public DPListView.DPListView FileDetailListView
		{
			get { return fileDetailListView; }
			set
			{
				fileDetailListView = value;
				if (fileDetailListView != null && controller != null)
					fileDetailListView.Controller = controller;
			}
		}

		/// <summary>Nodes of a disabled type are greyed and cannot be checked.</summary>
		public void SetNodeTypeEnabled(NodeType type, bool enabled)
		{
			disabledTypes.Remove(type);
			if (!enabled)
				disabledTypes.Add(type);
			ShowNodes();
		}

		/// <summary>Rebuilds the tree from the controller's folders, drives expanded, and opens the first drive down to its first folder with files.</summary>
		public void PopulateDrives(DirectoryPickerDisplayProperties properties)
		{
			BeginUpdate();
			try
			{
				Nodes.Clear();
				CheckBoxes = properties.ShowCheckBoxes;
				if (controller == null)
					return;
				foreach (DirectoryPickerFolder drive in controller.Root.Folders)
				{
					TreeNode node = CreateNode(drive);
					Nodes.Add(node);
					node.Expand();
				}
				ShowNodes();
			}
			catch (Exception ex)
			{
				Nodes.Clear();
				if (ErrorPopulatingTree == null)
					throw;
				ErrorPopulatingTree(ex);
			}
			finally
			{
				EndUpdate();
			}
			if (Nodes.Count > 0)
				SelectedNode = OpenFirstFolder(Nodes[0]);
		}

		/// <summary>Opens the folders down from node while each holds one folder and no files; returns the last.</summary>
		private static TreeNode OpenFirstFolder(TreeNode node)
		{
			while (node.Nodes.Count == 1 && ((DirectoryPickerFolder)node.Tag).Files.Count == 0)
			{
				node.Expand();
				node = node.Nodes[0];
			}
			node.Expand();
			return node;
		}

		private static TreeNode CreateNode(DirectoryPickerFolder folder)
		{
			TreeNode node = new TreeNode(folder.Name);
			node.Tag = folder;
			foreach (DirectoryPickerFolder child in folder.Folders)
				node.Nodes.Add(CreateNode(child));
			return node;
		}

		private static NodeType GetNodeType(TreeNode node)
		{
			if (node is ExchangeServerNode)
				return NodeType.Server;
			return node.Parent == null ? NodeType.Drive : NodeType.Folder;
		}

		/// <summary>Sets each node's check mark from the controller and greys the disabled ones.</summary>
		private void ShowNodes()
		{
			showingChecks = true;
			try
			{
				ShowNodes(Nodes);
			}
			finally
			{
				showingChecks = false;
			}
		}

		private void ShowNodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				DirectoryPickerFolder folder = node.Tag as DirectoryPickerFolder;
				bool isChecked = folder != null && controller != null && folder.IsWhollySelected(controller.FileSelections);
				if (node.Checked != isChecked)
					node.Checked = isChecked;
				node.ForeColor = disabledTypes.Contains(GetNodeType(node)) ? SystemColors.GrayText : Color.Empty;
				ShowNodes(node.Nodes);
			}
		}

		private void controller_HasChangedChanged(object sender, EventArgs e)
		{
			ShowNodes();
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			if (!showingChecks && disabledTypes.Contains(GetNodeType(e.Node)))
				e.Cancel = true;
			base.OnBeforeCheck(e);
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			DirectoryPickerFolder folder = e.Node.Tag as DirectoryPickerFolder;
			if (!showingChecks && controller != null && folder != null)
				controller.SetSelected(folder.Path, e.Node.Checked);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (controller != null)
				controller.SelectedNode = e.Node;
		}
	}
}
