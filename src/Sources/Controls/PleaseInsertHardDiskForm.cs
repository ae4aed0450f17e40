/*
 * Shows a banner dialog that asks the user to attach the hard drive holding a backup, or to give
 * another location, and then writes that choice back into the backup source. The caller must call
 * SetSourceInfo first, because it stores the SourceInfo and its HardDrivePool destination that
 * every later member uses. SetSourceInfo then picks drive-letter mode or path mode from that
 * destination. The button handler records Retry, Skip or Abort in ResultResponse. GetSourceInfo
 * then rewrites the destination path from whichever mode is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelmeVio.BA.BackupDestinations.Portable;
using WelmeVio.IO;
using WelmeVio.Preferences;
using WelmeVio.Globalization;

namespace ZalreRa.Sources.Controls
{
	/// <summary>
	/// Summary description for PleaseInsertHardDiskForm.
	/// </summary>
    public class PleaseInsertHardDiskForm : WelmeVio.Windows.Forms.Components.BannerForm.BannerForm, ISourceRetrieverForm
	{
        private Panel panel1;
        private RadioButton pathRadioButton;
        private RadioButton driveLetterRadioButton;
        private WelmeVio.BA.Windows.Forms.ComboBoxWithValidator driveLetterComboBox;
        private WelmeVio.Windows.Forms.Components.CortexButton driveLetterDetectButton;
        private Panel driveLetterPanel;
        private Panel pathPanel;
        private Label insertDriveLabel;
        private WelmeVio.Windows.Forms.TextBoxWithBrowse pathTextBoxWithBrowse;
		/// <summary>
		/// The SourceInfo given to SetSourceInfo; GetSourceInfo hands this same object back.
		/// </summary>
		private SourceInfo info;
		/// <summary>
		/// The same object as info.Location.InnerDestination, so changing its path also changes the
		/// source returned in info.
		/// </summary>
		private HardDrivePool destination;
		/// <summary>
		/// Keeps the field's default value until Retry passes validation or Skip or Abort is
		/// clicked.
		/// </summary>
		private ResponseType resultResponse;
		private System.ComponentModel.IContainer components = null;

        #region LocalSettings
        /// <summary>
        /// LocalizeControl in the constructor applies these static strings to the form and to the
        /// controls named in each attribute.
        /// </summary>
        [TargetedLocalizedSetting("Title")]
        private static string lsTitle = "Looking for backup...";

        [TargetedLocalizedSetting("Text")]
        private static string lsText = "BackupAssist - Restore";

        [TargetedLocalizedSetting("OKButtonText")]
        private static string lsOKButtonText = "&Retry";

        [TargetedLocalizedSetting("Description")]
        private static string lsDescription = "please locate the required backup";

        [TargetedLocalizedSetting("CustomButtonText")]
        private static string lsCustomButtonText = "&Abort restore";

        [TargetedLocalizedSetting("CancelButtonText")]
        private static string lsCancelButtonText = "Skip";

        [TargetedLocalizedSetting("driveLetterComboBox", "Validator", "FieldDescription")]
        private static string lsDriveLetterComboBoxValidatorFieldDescription = "Drive letter";

        [TargetedLocalizedSetting("driveLetterDetectButton", "Text")]
        private static string lsDriveLetterDetectButtonText = "&Detect";

        [TargetedLocalizedSetting("insertDriveLabel", "Text")]
        private static string lsInsertDriveLabelText = "Please attach the hard drive labelled  or browse for the backup location";

        [TargetedLocalizedSetting("driveLetterRadioButton", "Text")]
        private static string lsDriveLetterRadioButtonText = "Drive letter:";

        [TargetedLocalizedSetting("pathRadioButton", "Text")]
        private static string lsPathRadioButtonText = "Other location (including network paths)";

        [TargetedLocalizedSetting("pathTextBoxWithBrowse", "Validator", "FieldDescription")]
        private static string lsPathTextBoxWithBrowseValidatorFieldDescription = "Path";

        [TargetedLocalizedSetting("pathTextBoxWithBrowse", "BrowseForText")]
        private static string lsPathTextBoxWithBrowseBrowseForText = "Select the folder containing your backup...";

        /// <summary>
        /// SetUp fills {0} with the source label, so this replaces the designer text of
        /// insertDriveLabel.
        /// </summary>
        [LocalizedSetting, LocalizedSettingVerification(1)]
        private static string lsPleaseInsertDrive = "Please attach the hard drive labelled '{0}' or browse for the backup location";
        #endregion

		public PleaseInsertHardDiskForm()
		{
			InitializeComponent();

            // Runs after InitializeComponent, because only then do the controls exist to take the
            // localized text.
            LocalizedSettings.LocalizeControl( this, typeof(PleaseInsertHardDiskForm));
		}

		/// <summary>
		/// For example, a local destination "E:\Backups\" passes "E" to PopulateCombobox. A
		/// destination that is not local fills the path box instead.
		/// </summary>
		private void SetUp(HardDrivePool setting, String label)
		{
			insertDriveLabel.Text = string.Format(lsPleaseInsertDrive, label);

			if (setting.IsLocal())
			{
                driveLetterRadioButton.Checked = true;
                PopulateCombobox(setting.DestinationPath.Substring(0, 1));
			}
			else
			{
				pathRadioButton.Checked = true;
				pathTextBoxWithBrowse.Text = setting.DestinationPath;
			}
		}

		/// <summary>
		/// In path mode the typed text replaces the whole path. In drive mode only a local
		/// destination is changed: the chosen drive text is joined to the second element of the
		/// split, or used alone if the path won't split.
		/// </summary>
		public SourceInfo GetSourceInfo(WelmeVio.FileCatalogue.IBackupDestinationForFileCatalogues originalDestination)
		{			
			if (pathRadioButton.Checked)
			{
				destination.DestinationPath = pathTextBoxWithBrowse.Text;
			}
			else if (destination.IsLocal())
			{
				String [] splitPath;

				if (PathHandler.SplitDriveLetterPath(destination.DestinationPath, out splitPath))
				{
					destination.DestinationPath = driveLetterComboBox.Text + splitPath[1];
				}
				else
				{
					destination.DestinationPath = driveLetterComboBox.Text;
				}
			}

			return info;
		}

		public void SetSourceInfo(SourceInfo info)
		{
			this.info = info;
			
			// The as-cast gives null for any other destination type, which the check below turns
			// into an exception.
			this.destination = info.Location.InnerDestination as HardDrivePool;

			if (destination == null)
				throw new ApplicationException("Attempting to load insertHardDiskForm with a destination that isn't a HardDrivePool");

			SetUp(destination, info.Label);		
		}
	
		/// <summary>
		/// Returns an empty string when neither radio button is checked.
		/// </summary>
		public String ResultPath
		{
			get	
			{
				if (pathRadioButton.Checked == true)
				{
					return pathTextBoxWithBrowse.Text;
				}
				else
				{
					if (driveLetterRadioButton.Checked == true)
					{
						return driveLetterComboBox.Text;
					}
				}

                return String.Empty;
			}
		}

		public ResponseType ResultResponse
		{
			get	
			{
				return resultResponse;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PleaseInsertHardDiskForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pathPanel = new System.Windows.Forms.Panel();
            this.pathTextBoxWithBrowse = new WelmeVio.Windows.Forms.TextBoxWithBrowse();
            this.pathRadioButton = new System.Windows.Forms.RadioButton();
            this.driveLetterRadioButton = new System.Windows.Forms.RadioButton();
            this.insertDriveLabel = new System.Windows.Forms.Label();
            this.driveLetterPanel = new System.Windows.Forms.Panel();
            this.driveLetterDetectButton = new WelmeVio.Windows.Forms.Components.CortexButton();
            this.driveLetterComboBox = new WelmeVio.BA.Windows.Forms.ComboBoxWithValidator(this.components);
            this.panel1.SuspendLayout();
            this.pathPanel.SuspendLayout();
            this.driveLetterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(413, 175);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pathPanel);
            this.panel1.Controls.Add(this.pathRadioButton);
            this.panel1.Controls.Add(this.driveLetterRadioButton);
            this.panel1.Controls.Add(this.insertDriveLabel);
            this.panel1.Controls.Add(this.driveLetterPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 93);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(413, 175);
            this.panel1.TabIndex = 0;
            // 
            // pathPanel
            // 
            this.pathPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pathPanel.Controls.Add(this.pathTextBoxWithBrowse);
            this.pathPanel.Enabled = false;
            this.pathPanel.Location = new System.Drawing.Point(0, 127);
            this.pathPanel.Name = "pathPanel";
            this.pathPanel.Size = new System.Drawing.Size(413, 30);
            this.pathPanel.TabIndex = 8;
            // 
            // pathTextBoxWithBrowse
            // 
            this.pathTextBoxWithBrowse.BrowseButtonIsShort = false;
            this.pathTextBoxWithBrowse.BrowseForText = "Select the folder containing your backup...";
            this.pathTextBoxWithBrowse.BrowseMode = WelmeVio.Windows.Forms.BrowseModeType.Local;
            this.pathTextBoxWithBrowse.FileBrowseTitle = "";
            this.pathTextBoxWithBrowse.FileFilter = "";
            this.pathTextBoxWithBrowse.IsUsingStartFolder = true;
            this.pathTextBoxWithBrowse.Location = new System.Drawing.Point(25, 0);
            this.pathTextBoxWithBrowse.Name = "pathTextBoxWithBrowse";
            this.pathTextBoxWithBrowse.Size = new System.Drawing.Size(376, 25);
            this.pathTextBoxWithBrowse.StartFolder = WelmeVio.IO.SpecialFolderType.None;
            this.pathTextBoxWithBrowse.TabIndex = 0;
            this.pathTextBoxWithBrowse.Validator.Converters.ConvertFromMappedToUNC = true;
            this.pathTextBoxWithBrowse.Validator.Converters.ConvertToEndWithSlash = true;
            this.pathTextBoxWithBrowse.Validator.DisableBypassOnFail = true;
            this.pathTextBoxWithBrowse.Validator.FieldDescription = "Path";
            this.pathTextBoxWithBrowse.Validator.Validators.RequireContent = true;
            this.pathTextBoxWithBrowse.Validator.Validators.RequireValidFileChars = true;
            this.pathTextBoxWithBrowse.Validator.Validators.RequireValidPath = true;
            // 
            // pathRadioButton
            // 
            this.pathRadioButton.AutoSize = true;
            this.pathRadioButton.Location = new System.Drawing.Point(10, 109);
            this.pathRadioButton.Name = "pathRadioButton";
            this.pathRadioButton.Size = new System.Drawing.Size(217, 17);
            this.pathRadioButton.TabIndex = 6;
            this.pathRadioButton.Text = "Other location (including network paths)";
            this.pathRadioButton.UseVisualStyleBackColor = true;
            this.pathRadioButton.CheckedChanged += new System.EventHandler(this.pathRadioButton_CheckedChanged);
            // 
            // driveLetterRadioButton
            // 
            this.driveLetterRadioButton.AutoSize = true;
            this.driveLetterRadioButton.Checked = true;
            this.driveLetterRadioButton.Location = new System.Drawing.Point(10, 50);
            this.driveLetterRadioButton.Name = "driveLetterRadioButton";
            this.driveLetterRadioButton.Size = new System.Drawing.Size(83, 17);
            this.driveLetterRadioButton.TabIndex = 6;
            this.driveLetterRadioButton.TabStop = true;
            this.driveLetterRadioButton.Text = "Drive letter:";
            this.driveLetterRadioButton.UseVisualStyleBackColor = true;
            this.driveLetterRadioButton.CheckedChanged += new System.EventHandler(this.driveLetterRadioButton_CheckedChanged);
            // 
            // insertDriveLabel
            // 
            this.insertDriveLabel.Location = new System.Drawing.Point(10, 0);
            this.insertDriveLabel.Name = "insertDriveLabel";
            this.insertDriveLabel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.insertDriveLabel.Size = new System.Drawing.Size(393, 45);
            this.insertDriveLabel.TabIndex = 0;
            this.insertDriveLabel.Text = "Please attach the hard drive labelled {0} or browse for the backup location";
            // 
            // driveLetterPanel
            // 
            this.driveLetterPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.driveLetterPanel.Controls.Add(this.driveLetterDetectButton);
            this.driveLetterPanel.Controls.Add(this.driveLetterComboBox);
            this.driveLetterPanel.Location = new System.Drawing.Point(0, 67);
            this.driveLetterPanel.Name = "driveLetterPanel";
            this.driveLetterPanel.Size = new System.Drawing.Size(413, 30);
            this.driveLetterPanel.TabIndex = 7;
            // 
            // driveLetterDetectButton
            // 
            this.driveLetterDetectButton.AutoSize = true;
            this.driveLetterDetectButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.driveLetterDetectButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.driveLetterDetectButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.driveLetterDetectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.driveLetterDetectButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.driveLetterDetectButton.Location = new System.Drawing.Point(95, 1);
            this.driveLetterDetectButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.driveLetterDetectButton.MinimumSize = new System.Drawing.Size(71, 0);
            this.driveLetterDetectButton.Name = "driveLetterDetectButton";
            this.driveLetterDetectButton.Size = new System.Drawing.Size(71, 23);
            this.driveLetterDetectButton.TabIndex = 4;
            this.driveLetterDetectButton.Text = "&Detect";
            this.driveLetterDetectButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.driveLetterDetectButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.driveLetterDetectButton.UseVisualStyleBackColor = true;
            this.driveLetterDetectButton.Click += new System.EventHandler(this.driveLetterDetectButton_Click);
            // 
            // driveLetterComboBox
            // 
            this.driveLetterComboBox.FormattingEnabled = true;
            this.driveLetterComboBox.Location = new System.Drawing.Point(25, 2);
            this.driveLetterComboBox.MaxLength = 2;
            this.driveLetterComboBox.Name = "driveLetterComboBox";
            this.driveLetterComboBox.Size = new System.Drawing.Size(65, 21);
            this.driveLetterComboBox.TabIndex = 3;
            this.driveLetterComboBox.Validator.Converters.ConvertToDriveLetter = true;
            this.driveLetterComboBox.Validator.FieldDescription = "Drive letter";
            this.driveLetterComboBox.Validator.Validators.RequireContent = true;
            this.driveLetterComboBox.Validator.Validators.RequireDriveLetter = true;
            this.driveLetterComboBox.SelectedIndexChanged += new System.EventHandler(this.driveLetterComboBox_SelectedIndexChanged);
            // 
            // PleaseInsertHardDiskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ButtonSelection = WelmeVio.Windows.Forms.Components.BannerFormType.Retry_Skip_Abort;
            this.CancelButtonText = "Skip";
            this.ClientSize = new System.Drawing.Size(413, 304);
            this.Controls.Add(this.panel1);
            this.CustomButtonText = "&Abort restore";
            this.Description = "please locate the required backup";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PleaseInsertHardDiskForm";
            this.OKButtonText = "&Retry";
            this.Text = "BackupAssist - Restore";
            this.Title = "Looking for backup...";
            this.OnButtonClicked += new WelmeVio.Windows.Forms.Components.BannerForm.BannerForm.ButtonClickedEventHandler(this.PleaseInsertForm_OnButtonClicked);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pathPanel.ResumeLayout(false);
            this.driveLetterPanel.ResumeLayout(false);
            this.driveLetterPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void driveLetterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

		private void driveLetterRadioButton_CheckedChanged(object sender, EventArgs e)
		{
            // Both radio buttons sit in panel1 and so exclude each other, which means checking one
            // panel's button disables the other panel.
            this.driveLetterPanel.Enabled = driveLetterRadioButton.Checked;
		}

		private void pathRadioButton_CheckedChanged(object sender, EventArgs e)
		{
            pathPanel.Enabled = pathRadioButton.Checked;
		}

		/// <summary>
		/// Retry records Retry only after validation passes. Otherwise OkToClose =
		/// false keeps the dialog open and resultResponse unchanged. Cancel, shown as Skip, moves
		/// on to the next source, and Custom aborts.
		/// </summary>
		private void PleaseInsertForm_OnButtonClicked(object sender, ref WelmeVio.Windows.Forms.Components.BannerFormEventArgs e)
		{
			if (e.buttonClicked == WelmeVio.Windows.Forms.Components.BannerFormType.OK)
			{
				if (!ValidateMe())
				{
					e.OkToClose = false;
				}
				else 
				{	
					resultResponse = ResponseType.Retry;
				}
			}

			// The three checks are independent, but a click matches only one button type.
			if (e.buttonClicked == WelmeVio.Windows.Forms.Components.BannerFormType.Custom)
			{
				resultResponse = ResponseType.Abort;
			}

            if (e.buttonClicked == WelmeVio.Windows.Forms.Components.BannerFormType.Cancel)
			{
				resultResponse = ResponseType.Skip; 
			}
		}

		/// <summary>
		/// Any exception from the rescan is swallowed, so the drive list is still rebuilt
		/// afterward.
		/// </summary>
		private void driveLetterDetectButton_Click(object sender, EventArgs e)
		{            
			try
			{
				WelmeVio.IO.Devcon.Rescan();
			}
			catch
			{
			}

			// Keeps the current pick by passing its letter, for example "F:" becomes "F".
			PopulateCombobox(this.driveLetterComboBox.Text.TrimEnd(new char[]{':'}));
		}

		/// <summary>
		/// Lists only drives that are both fixed and USB or FireWire, for example "E:\" becomes the
		/// item "E:". In support mode no drives are listed.
		/// </summary>
		private void PopulateCombobox(String selectedLetter)
		{
            driveLetterComboBox.Items.Clear();
				
			if (!BasicPreferences.SupportMode)
			{
                foreach (String driveString in Environment.GetLogicalDrives())
				{
					if 	(	WelmeVio.IO.Drive.GetDriveType(driveString) == DriveType.Fixed 
						&&	WelmeVio.IO.Drive.IsUSBOrFirewire(driveString[0]) 
						)
					{
                        driveLetterComboBox.Items.Add(driveString.Substring(0, 2));

						// The comparison uses upper case, so a passed letter "e" still selects
						// "E:".
						if (driveString.Substring(0, 1) == selectedLetter.ToUpper())
						{
                            driveLetterComboBox.SelectedIndex = driveLetterComboBox.Items.Count - 1;
						}
					}
				}
			}
				
			// If nothing matched, a given letter is typed in as "F:" even when that drive isn't
			// listed. With no letter, the first item is chosen if there is one.
			if (driveLetterComboBox.SelectedIndex == -1)
			{
				if (!String.IsNullOrEmpty(selectedLetter))
				{
					driveLetterComboBox.Text = selectedLetter.ToUpper() + ":";
				}
				else
				{
					if (driveLetterComboBox.Items.Count > 0)
						driveLetterComboBox.SelectedIndex = 0;
				}
			}
		}

        private void pathBrowseButton_Click(object sender, EventArgs e)
        {
        }
	}
}
