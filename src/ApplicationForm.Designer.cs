namespace ZalreRa
{
    partial class ApplicationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TableLayoutPanel innerPanel;
            System.Windows.Forms.Panel panel1;
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.interactiveRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enableDRModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.killProcessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceOffsiteExchangeMaintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diskWiper5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diskWiper5PlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingExpiryCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobStatisticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purgeDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collatejournalLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.saveSupportZIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applicationLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.locateBADatabasesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayActivityViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.messageLabel = new System.Windows.Forms.Label();
            this.outerLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.otherComponentsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.innerLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.stepControlPanel1 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel2 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel3 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel4 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel5 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel6 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel7 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel8 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            this.stepControlPanel9 = new WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel();
            innerPanel = new System.Windows.Forms.TableLayoutPanel();
            panel1 = new System.Windows.Forms.Panel();
            innerPanel.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.outerLayoutPanel.SuspendLayout();
            this.otherComponentsPanel.SuspendLayout();
            this.innerLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // innerPanel
            // 
            innerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            innerPanel.AutoSize = true;
            innerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            innerPanel.ColumnCount = 1;
            innerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            innerPanel.Controls.Add(this.messageLabel, 0, 0);
            innerPanel.Enabled = false;
            innerPanel.Location = new System.Drawing.Point(64, 0);
            innerPanel.Margin = new System.Windows.Forms.Padding(0);
            innerPanel.Name = "innerPanel";
            innerPanel.RowCount = 1;
            this.outerLayoutPanel.SetRowSpan(innerPanel, 2);
            innerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            innerPanel.Size = new System.Drawing.Size(4, 44);
            innerPanel.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.utilitiesToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(772, 24);
            this.menuStrip1.TabIndex = 3;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newRestoreToolStripMenuItem,
            this.toolStripSeparator2,
            this.interactiveRestoreToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newRestoreToolStripMenuItem
            // 
            this.newRestoreToolStripMenuItem.Name = "newRestoreToolStripMenuItem";
            this.newRestoreToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.newRestoreToolStripMenuItem.Text = "&New Restore...";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(166, 6);
            // 
            // interactiveRestoreToolStripMenuItem
            // 
            this.interactiveRestoreToolStripMenuItem.Name = "interactiveRestoreToolStripMenuItem";
            this.interactiveRestoreToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.interactiveRestoreToolStripMenuItem.Text = "Interactive &Restore...";
            this.interactiveRestoreToolStripMenuItem.Visible = false;
            // 
            // utilitiesToolStripMenuItem
            // 
            this.utilitiesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.killProcessToolStripMenuItem,
            this.forceOffsiteExchangeMaintenanceToolStripMenuItem,
            this.diskWiper5ToolStripMenuItem,
            this.diskWiper5PlusToolStripMenuItem,
            this.settingExpiryCheckToolStripMenuItem,
            this.jobStatisticsToolStripMenuItem,
            this.purgeDatabaseToolStripMenuItem,
            this.collatejournalLogsToolStripMenuItem,
            this.toolStripSeparator8,
            this.saveSupportZIPToolStripMenuItem,
            this.applicationLogToolStripMenuItem,
            this.locateBADatabasesToolStripMenuItem,
            this.displayActivityViewerToolStripMenuItem});
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            this.utilitiesToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.utilitiesToolStripMenuItem.Text = "&Utilities";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableDRModeToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem1.Text = "&Disaster recovery";
            // 
            // enableDRModeToolStripMenuItem
            // 
            this.enableDRModeToolStripMenuItem.Name = "enableDRModeToolStripMenuItem";
            this.enableDRModeToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.enableDRModeToolStripMenuItem.Text = "Enable &DR mode";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItem2.Text = "&All-in-one";
            // 
            // killProcessToolStripMenuItem
            // 
            this.killProcessToolStripMenuItem.Name = "killProcessToolStripMenuItem";
            this.killProcessToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.killProcessToolStripMenuItem.Text = "Kill &process";
            // 
            // forceOffsiteExchangeMaintenanceToolStripMenuItem
            // 
            this.forceOffsiteExchangeMaintenanceToolStripMenuItem.Name = "forceOffsiteExchangeMaintenanceToolStripMenuItem";
            this.forceOffsiteExchangeMaintenanceToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.forceOffsiteExchangeMaintenanceToolStripMenuItem.Text = "&Force Exchange maintenance";
            this.forceOffsiteExchangeMaintenanceToolStripMenuItem.Visible = false;
            // 
            // diskWiper5ToolStripMenuItem
            // 
            this.diskWiper5ToolStripMenuItem.Name = "diskWiper5ToolStripMenuItem";
            this.diskWiper5ToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.diskWiper5ToolStripMenuItem.Text = "Disk &Wiper 5";
            // 
            // diskWiper5PlusToolStripMenuItem
            // 
            this.diskWiper5PlusToolStripMenuItem.Name = "diskWiper5PlusToolStripMenuItem";
            this.diskWiper5PlusToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.diskWiper5PlusToolStripMenuItem.Text = "Disk Wiper 5 P&lus";
            // 
            // settingExpiryCheckToolStripMenuItem
            // 
            this.settingExpiryCheckToolStripMenuItem.Name = "settingExpiryCheckToolStripMenuItem";
            this.settingExpiryCheckToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.settingExpiryCheckToolStripMenuItem.Text = "Settings expiry check";
            this.settingExpiryCheckToolStripMenuItem.Visible = false;
            // 
            // jobStatisticsToolStripMenuItem
            // 
            this.jobStatisticsToolStripMenuItem.Name = "jobStatisticsToolStripMenuItem";
            this.jobStatisticsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.jobStatisticsToolStripMenuItem.Text = "Job S&tatistics";
            // 
            // purgeDatabaseToolStripMenuItem
            // 
            this.purgeDatabaseToolStripMenuItem.Name = "purgeDatabaseToolStripMenuItem";
            this.purgeDatabaseToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.purgeDatabaseToolStripMenuItem.Text = "Purge &Replicator Database";
            // 
            // collatejournalLogsToolStripMenuItem
            // 
            this.collatejournalLogsToolStripMenuItem.Name = "collatejournalLogsToolStripMenuItem";
            this.collatejournalLogsToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.collatejournalLogsToolStripMenuItem.Text = "Collate BUNs into JournalLogs";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(184, 6);
            // 
            // saveSupportZIPToolStripMenuItem
            // 
            this.saveSupportZIPToolStripMenuItem.Name = "saveSupportZIPToolStripMenuItem";
            this.saveSupportZIPToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.saveSupportZIPToolStripMenuItem.Text = "Save Su&pport ZIP...";
            // 
            // applicationLogToolStripMenuItem
            // 
            this.applicationLogToolStripMenuItem.Name = "applicationLogToolStripMenuItem";
            this.applicationLogToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.applicationLogToolStripMenuItem.Text = "Application Log...";
            // 
            // locateBADatabasesToolStripMenuItem
            // 
            this.locateBADatabasesToolStripMenuItem.Name = "locateBADatabasesToolStripMenuItem";
            this.locateBADatabasesToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.locateBADatabasesToolStripMenuItem.Text = "Locate BA Databases on Disk";
            this.locateBADatabasesToolStripMenuItem.Visible = false;
            // 
            // displayActivityViewerToolStripMenuItem
            // 
            this.displayActivityViewerToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.displayActivityViewerToolStripMenuItem.Name = "displayActivityViewerToolStripMenuItem";
            this.displayActivityViewerToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.displayActivityViewerToolStripMenuItem.Text = "Display Activity Viewer...";
            this.displayActivityViewerToolStripMenuItem.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem3});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(115, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(118, 22);
            this.toolStripMenuItem3.Text = "Updates";
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(1, 41);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "loremploremp";
            this.messageLabel.UseMnemonic = false;
            // 
            // panel1
            // 
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Margin = new System.Windows.Forms.Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(4, 24);
            panel1.TabIndex = 5;
            // 
            // outerLayoutPanel
            // 
            this.outerLayoutPanel.AutoSize = true;
            this.outerLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.outerLayoutPanel.ColumnCount = 1;
            this.outerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.outerLayoutPanel.Controls.Add(this.otherComponentsPanel, 0, 2);
            this.outerLayoutPanel.Controls.Add(this.innerLayoutPanel, 0, 1);
            this.outerLayoutPanel.Controls.Add(this.menuStrip1, 0, 0);
            this.outerLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.outerLayoutPanel.Name = "outerLayoutPanel";
            this.outerLayoutPanel.MinimumSize = new System.Drawing.Size(459, 0);
            this.outerLayoutPanel.RowCount = 3;
            this.outerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.outerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.outerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.outerLayoutPanel.Size = new System.Drawing.Size(772, 553);
            this.outerLayoutPanel.TabIndex = 3;
            // 
            // otherComponentsPanel
            // 
            this.otherComponentsPanel.AutoSize = true;
            this.otherComponentsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.otherComponentsPanel.BackColor = System.Drawing.Color.White;
            this.otherComponentsPanel.Controls.Add(innerPanel);
            this.otherComponentsPanel.Controls.Add(panel1);
            this.otherComponentsPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.otherComponentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.otherComponentsPanel.Location = new System.Drawing.Point(0, 505);
            this.otherComponentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.otherComponentsPanel.Name = "otherComponentsPanel";
            this.otherComponentsPanel.Size = new System.Drawing.Size(772, 48);
            this.otherComponentsPanel.TabIndex = 4;
            // 
            // innerLayoutPanel
            // 
            this.innerLayoutPanel.AutoSize = true;
            this.innerLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.innerLayoutPanel.BackColor = System.Drawing.Color.White;
            this.innerLayoutPanel.ColumnCount = 1;
            this.innerLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel1, 0, 1);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel2, 0, 0);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel3, 0, 2);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel4, 0, 3);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel5, 0, 4);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel6, 0, 5);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel7, 0, 6);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel8, 0, 7);
            this.innerLayoutPanel.Controls.Add(this.stepControlPanel9, 0, 8);
            this.innerLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this.innerLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.innerLayoutPanel.Name = "innerLayoutPanel";
            this.innerLayoutPanel.RowCount = 9;
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerLayoutPanel.Size = new System.Drawing.Size(772, 481);
            this.innerLayoutPanel.TabIndex = 5;
            // 
            // stepControlPanel1
            // 
            this.stepControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel1.Location = new System.Drawing.Point(0, 54);
            this.stepControlPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel1.Name = "stepControlPanel1";
            this.stepControlPanel1.StepIndex = 5;
            this.stepControlPanel1.TabIndex = 3;
            // 
            // stepControlPanel2
            // 
            this.stepControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.stepControlPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel2.Name = "stepControlPanel2";
            this.stepControlPanel2.StepIndex = 1;
            this.stepControlPanel2.TabIndex = 0;
            // 
            // stepControlPanel3
            // 
            this.stepControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel3.Location = new System.Drawing.Point(0, 108);
            this.stepControlPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel3.Name = "stepControlPanel3";
            this.stepControlPanel3.StepIndex = 1;
            this.stepControlPanel3.TabIndex = 4;
            // 
            // stepControlPanel4
            // 
            this.stepControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel4.Location = new System.Drawing.Point(0, 162);
            this.stepControlPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel4.Name = "stepControlPanel4";
            this.stepControlPanel4.StepIndex = 1;
            this.stepControlPanel4.TabIndex = 7;
            // 
            // stepControlPanel5
            // 
            this.stepControlPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel5.Location = new System.Drawing.Point(0, 216);
            this.stepControlPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel5.Name = "stepControlPanel5";
            this.stepControlPanel5.StepIndex = 1;
            this.stepControlPanel5.TabIndex = 8;
            // 
            // stepControlPanel6
            // 
            this.stepControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel6.Location = new System.Drawing.Point(0, 270);
            this.stepControlPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel6.Name = "stepControlPanel6";
            this.stepControlPanel6.StepIndex = 1;
            this.stepControlPanel6.TabIndex = 9;
            // 
            // stepControlPanel7
            // 
            this.stepControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel7.Location = new System.Drawing.Point(0, 324);
            this.stepControlPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel7.Name = "stepControlPanel7";
            this.stepControlPanel7.StepIndex = 1;
            this.stepControlPanel7.TabIndex = 10;
            // 
            // stepControlPanel8
            // 
            this.stepControlPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel8.Location = new System.Drawing.Point(0, 378);
            this.stepControlPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel8.Name = "stepControlPanel8";
            this.stepControlPanel8.StepIndex = 1;
            this.stepControlPanel8.TabIndex = 11;
            // 
            // stepControlPanel9
            // 
            this.stepControlPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stepControlPanel9.Location = new System.Drawing.Point(0, 432);
            this.stepControlPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.stepControlPanel9.Name = "stepControlPanel9";
            this.stepControlPanel9.StepIndex = 1;
            this.stepControlPanel9.TabIndex = 12;
            // 
            // ApplicationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 553);
            this.Controls.Add(this.outerLayoutPanel);
            this.Name = "ApplicationForm";
            this.Text = "BackupAssist Restore";
            innerPanel.ResumeLayout(false);
            innerPanel.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.outerLayoutPanel.ResumeLayout(false);
            this.outerLayoutPanel.PerformLayout();
            this.otherComponentsPanel.ResumeLayout(false);
            this.otherComponentsPanel.PerformLayout();
            this.innerLayoutPanel.ResumeLayout(false);
            this.innerLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel outerLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel otherComponentsPanel;
        private System.Windows.Forms.TableLayoutPanel innerLayoutPanel;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interactiveRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utilitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem enableDRModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem killProcessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forceOffsiteExchangeMaintenanceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diskWiper5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diskWiper5PlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingExpiryCheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jobStatisticsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collatejournalLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSupportZIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem applicationLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem locateBADatabasesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem displayActivityViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem purgeDatabaseToolStripMenuItem;

        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel1;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel3;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel4;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel5;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel6;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel7;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel8;
        private WelmeVio.Windows.Forms.Components.WizardForm.StepControlPanel stepControlPanel9;
    }
}
