/*
 * Shows a bordered checkbox tree of the selected backup's contents and follows a
 * SelectJobController. When the selected backup changes to an available one with a different
 * catalogue, it clears itself, hides the hint, adopts the controller's DirectoryPickerController,
 * populates the drives and refreshes the content. When no backup is available, Clear empties the
 * tree and the list and shows the hint again. While any mailbox selection is active, server nodes
 * are disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.Windows.Forms.BorderedPanels;
using WelmeVio.Globalization;
using WelmeVio.BA.IO.DirectoryPicker;
using WelmeVio.BA.IO.DirectoryPicker.DPTreeView;
using WelmeVio.BA.IO.DirectoryPicker.DPListView;

namespace ZalreRa.Controls.RestoreTree
{
	public class RestoreDirectoryTree : BorderedPanel
	{
        private CustomTreeView directoryPicker;

        private SelectJobController controller;
        /// <summary>
        /// The catalogue currently on display; compared with Match so that an unchanged backup is
        /// not rebuilt, and set to null by Clear.
        /// </summary>
        private global::WelmeVio.FileCatalogue.FileCatalogue currentFileCatalogue;
        private Label hintLabel;
        private WelmeVio.BA.IO.DirectoryPicker.DirectoryPickerController directoryPickerController;
        [TargetedLocalizedSetting("hintLabel", "Text")]
        static string lsHintLabelText = "Use the panel on the left to select a backup";

        private System.ComponentModel.IContainer components;

		public RestoreDirectoryTree()
		{
			InitializeComponent();
            LocalizedSettings.LocalizeControl(this, typeof(RestoreDirectoryTree));
            directoryPicker.AfterCheck += new TreeViewEventHandler(directoryPicker_AfterCheck);
            
		}



        void directoryPicker_AfterCheck(object sender, TreeViewEventArgs e)
        {
            
        }
		
		#region Public properties and methods


        /// <summary>
        /// Forwards subscriptions straight to the inner tree's ErrorPopulatingTree, so handlers are
        /// attached to that tree and not to this panel.
        /// </summary>
        internal event Action<Exception> ErrorPopulatingDirectoryTree
        {
            add { directoryPicker.ErrorPopulatingTree += value; }
            remove { directoryPicker.ErrorPopulatingTree -= value; }
        }


        /// <summary>
        /// Detaches from the previous controller before attaching to the new one. Removal by a new
        /// delegate works because delegates with the same target and method are equal, so setting
        /// the same controller again does not double the handlers.
        /// </summary>
        public SelectJobController Controller
        {
            get { return controller; }
            set
            {
                if (this.controller != null)
                {
                    this.controller.SelectedBackupChanged -= new EventHandler(controller_SelectedBackupChanged);
                    this.controller.BackupAvailableChanged -= new EventHandler(controller_BackupAvailableChanged);
                }
                this.controller = value;
                if (value != null)
                {
                    this.controller.SelectedBackupChanged += new EventHandler(controller_SelectedBackupChanged);
                    this.controller.BackupAvailableChanged += new EventHandler(controller_BackupAvailableChanged);
                }
            }
        }

        /// <summary>
        /// Same detach-then-attach pattern as Controller; the picker controller is also handed to
        /// the tree so that both share it.
        /// </summary>
        public DirectoryPickerController DirectoryPickerController
        {
            get { return directoryPickerController; }
            set
            {
                if (directoryPickerController != null)
                {
                    directoryPickerController.HasChangedChanged -= new EventHandler(directoryPickerController_HasChangedChanged);
                }
                directoryPickerController = value;
                directoryPicker.Controller = directoryPickerController;

                if (directoryPickerController != null)
                {
                    directoryPickerController.HasChangedChanged += new EventHandler(directoryPickerController_HasChangedChanged);
                }
            }
        }

        /// <summary>
        /// Runs on HasChangedChanged: server nodes are disabled while any mailbox selection is
        /// active and re-enabled once none remain.
        /// </summary>
        void directoryPickerController_HasChangedChanged(object sender, EventArgs args)
        {
            if (directoryPickerController.Selections.MailboxSelections.HasActiveSelections)
            {
                directoryPicker.SetNodeTypeEnabled(NodeType.Server, false);
            }
            else
            {
                directoryPicker.SetNodeTypeEnabled(NodeType.Server, true);
            }      
        } 

		
		/// <summary>
		/// Forgetting the catalogue makes the next SelectedBackupChanged rebuild the tree even for
		/// the same backup.
		/// </summary>
		public void Clear()
		{
			this.currentFileCatalogue = null;
			
			directoryPicker.FileDetailListView.Items.Clear();
            directoryPicker.Nodes.Clear();
            hintLabel.Visible = true;
        }
		
		public DPListView FileDetailListView
		{
			get 
			{
				return directoryPicker.FileDetailListView;
			}
			set
			{
				directoryPicker.FileDetailListView = value;
			}
		}
		
		#endregion
		

		#region Disposals and init

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.directoryPicker = new CustomTreeView();
            this.hintLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // directoryPicker
            // 
            this.directoryPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.directoryPicker.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.directoryPicker.CheckBoxes = true;
            this.directoryPicker.Controller = null;
            this.directoryPicker.FileDetailListView = null;
            this.directoryPicker.HideSelection = false;
            this.directoryPicker.ImageIndex = 0;
            this.directoryPicker.Location = new System.Drawing.Point(2, 5);
            this.directoryPicker.Name = "directoryPicker";
            this.directoryPicker.SelectedImageIndex = 0;
            this.directoryPicker.Size = new System.Drawing.Size(439, 578);
            this.directoryPicker.TabIndex = 0;
            // 
            // hintLabel
            // 
            this.hintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.hintLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hintLabel.ForeColor = System.Drawing.Color.DimGray;
            this.hintLabel.Location = new System.Drawing.Point(5, 10);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(430, 565);
            this.hintLabel.TabIndex = 1;
            this.hintLabel.Text = "Use the panel on the left to select a backup";
            this.hintLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // RestoreDirectoryTree
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.directoryPicker);
            this.CornerHeightReduction = WelmeVio.Windows.Forms.BorderedPanels.CornerReductionType.All;
            this.CornerRadius = 3;
            this.Name = "RestoreDirectoryTree";
            this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.RectangleCorners = WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.All;
            this.RectangleEdges = WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Left | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Top | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Bottom;
            this.Size = new System.Drawing.Size(444, 584);
            this.ResumeLayout(false);

		}

		#endregion
		#endregion

        #region Event Handling


        private void controller_SelectedBackupChanged(object sender, EventArgs e)
        {
            if (!controller.BackupAvailable)
            {
                Clear();
                return;
            }

            // The same catalogue is already shown, so the tree and the user's checks are kept.
            if (this.currentFileCatalogue != null && currentFileCatalogue.Match(controller.FileCatalogueTraverser.FileCatalogue))
            {
                return;
            }

            Clear();

            hintLabel.Visible = false;

            currentFileCatalogue = controller.FileCatalogueTraverser.FileCatalogue;

           
            this.DirectoryPickerController = controller.DirectoryPickerController;

            // Only ShowSystemState is changed afterwards, and it is turned on only when the
            // catalogue has a system state backup.
            DirectoryPickerDisplayProperties displayProps = new DirectoryPickerDisplayProperties(true, true, true, true, true, false, false);

            if (controller.FileCatalogue.HasSystemStateBackup)
            {
                displayProps.ShowSystemState = true;
            }

            directoryPicker.PopulateDrives(displayProps);

            directoryPicker.Controller.RefreshContent();
        }
		
		/// <summary>
		/// Reacts only when the backup becomes unavailable; a newly available backup is shown by
		/// SelectedBackupChanged.
		/// </summary>
		private void controller_BackupAvailableChanged(object sender, EventArgs e)
		{
			if (!controller.BackupAvailable)
			{
				Clear();
				return;
			}				
		}


        #endregion
    }
}
