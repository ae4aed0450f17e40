/*
 * Shows the contents of the node selected in the directory tree, plus a mailbox date-range panel
 * that appears only for an Exchange server node. Each time the selected backup changes, it picks
 * up the job controller's DirectoryPickerController, wires it to the list view and listens for
 * SelectedNodeChanged.
 */
using System;
using System.Windows.Forms;
using WelmeVio.BA.IO.DirectoryPicker;

namespace ZalreRa.Controls.RestoreTree
{
	public partial class RestoreTreeDetails : System.Windows.Forms.UserControl
	{
		private DirectoryPickerController dpController;
        private SelectJobController controller;
		

		public RestoreTreeDetails()
		{
			InitializeComponent();
			browseFolderDetailListView.ListPopulated += new EventHandler(browseFolderDetailListView_ListPopulated);
		}

        public WelmeVio.BA.IO.DirectoryPicker.DPListView.DPListView ListView
        {
            get { return browseFolderDetailListView; }
        }

        /// <summary>
        /// Write-only. Null is ignored, so assigning null does not detach from the current
        /// controller.
        /// </summary>
        public SelectJobController Controller
        {
            set
            {
                if (value != null)
                {
                    if (this.controller != null)
                    {
                        this.controller.SelectedBackupChanged -= new EventHandler(controller_SelectedBackupChanged);
                    }
                    this.controller = value;
                    this.controller.SelectedBackupChanged += new EventHandler(controller_SelectedBackupChanged);
                    if (value.DirectoryPickerController != null)
                    {
                        this.DPController = value.DirectoryPickerController;
                    }
                }
            }
        }


        /// <summary>
        /// Null is ignored. The handler is removed from the old controller, then run once with the
        /// new controller's current node so that the date panel matches at once, and only then
        /// subscribed. Reassigning the same controller therefore resynchronises it without doubling
        /// the handler.
        /// </summary>
        public DirectoryPickerController DPController
		{
            get
            {
                return this.dpController;
            }
            set
            {
                if (value == null)
                    return;

                if (this.dpController != null)
                {
                    this.dpController.SelectedNodeChanged -= new EventHandler<WelmeVio.BA.IO.DirectoryPicker.SelectedNodeChangedEventArgs>(dpController_SelectedNodeChanged);
                }

                this.dpController = value;

                dpController_SelectedNodeChanged(this, new WelmeVio.BA.IO.DirectoryPicker.SelectedNodeChangedEventArgs(this.dpController.SelectedNode));

                browseFolderDetailListView.Controller = value;
                value.SelectedNodeChanged += new EventHandler<WelmeVio.BA.IO.DirectoryPicker.SelectedNodeChangedEventArgs>(dpController_SelectedNodeChanged);

            }

        }

        void controller_SelectedBackupChanged(object sender, EventArgs e)
        {
            if (controller.DirectoryPickerController != null)
            {
                this.DPController = controller.DirectoryPickerController;
            }
        }

		/// <summary>
		/// For a server node, Update receives the maximum date first, then the minimum date, then
		/// the mailbox selection found by that server's name; any other node hides the panel.
		/// </summary>
		private void dpController_SelectedNodeChanged(object sender, WelmeVio.BA.IO.DirectoryPicker.SelectedNodeChangedEventArgs e)
		{
			WelmeVio.BA.IO.DirectoryPicker.DPTreeView.ExchangeServerNode serverNode = e.SelectedNode as WelmeVio.BA.IO.DirectoryPicker.DPTreeView.ExchangeServerNode;
			if (serverNode != null)
			{
				mailboxDateRangeControl1.Visible = true;
				mailboxDateRangeControl1.Update(serverNode.GetMaxDate(), serverNode.GetMinDate(), dpController.Selections.MailboxSelections.GetExchangeMailboxSelectionByServername(serverNode.ServerInfo.Name));			
			}
			else
			{
				mailboxDateRangeControl1.Visible = false;
			}
			
		}

		private void browseFolderDetailListView_ListPopulated(object sender, EventArgs e)
		{

		}
	}
}
