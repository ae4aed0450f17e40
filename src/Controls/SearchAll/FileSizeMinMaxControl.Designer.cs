namespace ZalreRa.Controls.SearchAll
{
    partial class FileSizeMinMaxControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nud_minimumSize = new System.Windows.Forms.NumericUpDown();
            this.nud_maximumSize = new System.Windows.Forms.NumericUpDown();
            this.cbx_MaximumSizeUnits = new System.Windows.Forms.ComboBox();
            this.cbx_MinimumSizeUnits = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbx_Option = new System.Windows.Forms.ComboBox();
            this.lbl_And = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nud_minimumSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_maximumSize)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nud_minimumSize
            // 
            this.nud_minimumSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_minimumSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_minimumSize.Location = new System.Drawing.Point(185, 3);
            this.nud_minimumSize.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.nud_minimumSize.Name = "nud_minimumSize";
            this.nud_minimumSize.Size = new System.Drawing.Size(53, 21);
            this.nud_minimumSize.TabIndex = 16;
            this.nud_minimumSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_minimumSize.ThousandsSeparator = true;
            this.nud_minimumSize.ValueChanged += new System.EventHandler(this.nud_minimumSize_ValueChanged);
            this.nud_minimumSize.Click += new System.EventHandler(this.nud_minimumSize_Click);
            this.nud_minimumSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nud_minimumSize_KeyPress);
            // 
            // nud_maximumSize
            // 
            this.nud_maximumSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nud_maximumSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nud_maximumSize.Location = new System.Drawing.Point(185, 32);
            this.nud_maximumSize.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.nud_maximumSize.Name = "nud_maximumSize";
            this.nud_maximumSize.Size = new System.Drawing.Size(53, 21);
            this.nud_maximumSize.TabIndex = 19;
            this.nud_maximumSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nud_maximumSize.ThousandsSeparator = true;
            this.nud_maximumSize.Visible = false;
            this.nud_maximumSize.ValueChanged += new System.EventHandler(this.nud_maximumSize_ValueChanged);
            this.nud_maximumSize.Click += new System.EventHandler(this.nud_maximumSize_Click);
            this.nud_maximumSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nud_maximumSize_KeyPress);
            // 
            // cbx_MaximumSizeUnits
            // 
            this.cbx_MaximumSizeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_MaximumSizeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_MaximumSizeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbx_MaximumSizeUnits.FormattingEnabled = true;
            this.cbx_MaximumSizeUnits.Items.AddRange(new object[] {
            "KB",
            "MB"});
            this.cbx_MaximumSizeUnits.Location = new System.Drawing.Point(244, 32);
            this.cbx_MaximumSizeUnits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbx_MaximumSizeUnits.Name = "cbx_MaximumSizeUnits";
            this.cbx_MaximumSizeUnits.Size = new System.Drawing.Size(35, 21);
            this.cbx_MaximumSizeUnits.TabIndex = 20;
            this.cbx_MaximumSizeUnits.Tag = "MB";
            this.cbx_MaximumSizeUnits.Visible = false;
            this.cbx_MaximumSizeUnits.SelectedIndexChanged += new System.EventHandler(this.cbx_MaximumSizeUnits_SelectedIndexChanged);
            // 
            // cbx_MinimumSizeUnits
            // 
            this.cbx_MinimumSizeUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_MinimumSizeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_MinimumSizeUnits.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbx_MinimumSizeUnits.FormattingEnabled = true;
            this.cbx_MinimumSizeUnits.Items.AddRange(new object[] {
            "KB",
            "MB"});
            this.cbx_MinimumSizeUnits.Location = new System.Drawing.Point(244, 3);
            this.cbx_MinimumSizeUnits.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbx_MinimumSizeUnits.Name = "cbx_MinimumSizeUnits";
            this.cbx_MinimumSizeUnits.Size = new System.Drawing.Size(35, 21);
            this.cbx_MinimumSizeUnits.TabIndex = 17;
            this.cbx_MinimumSizeUnits.Tag = "MB";
            this.cbx_MinimumSizeUnits.SelectedIndexChanged += new System.EventHandler(this.cbx_MinimumSizeUnits_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel1.Controls.Add(this.cbx_MaximumSizeUnits, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.nud_maximumSize, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbx_MinimumSizeUnits, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.nud_minimumSize, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbx_Option, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_And, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(282, 58);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // cbx_Option
            // 
            this.cbx_Option.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_Option.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Option.FormattingEnabled = true;
            this.cbx_Option.Items.AddRange(new object[] {
            "Less than",
            "Greater than",
            "Between"});
            this.cbx_Option.Location = new System.Drawing.Point(3, 3);
            this.cbx_Option.Name = "cbx_Option";
            this.cbx_Option.Size = new System.Drawing.Size(176, 21);
            this.cbx_Option.TabIndex = 21;
            this.cbx_Option.SelectedIndexChanged += new System.EventHandler(this.cbx_Option_SelectedIndexChanged);
            // 
            // lbl_And
            // 
            this.lbl_And.AutoSize = true;
            this.lbl_And.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_And.Location = new System.Drawing.Point(3, 27);
            this.lbl_And.Name = "lbl_And";
            this.lbl_And.Size = new System.Drawing.Size(176, 31);
            this.lbl_And.TabIndex = 22;
            this.lbl_And.Text = "And";
            this.lbl_And.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_And.Visible = false;
            // 
            // FileSizeMinMaxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FileSizeMinMaxControl";
            this.Size = new System.Drawing.Size(282, 58);
            ((System.ComponentModel.ISupportInitialize)(this.nud_minimumSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nud_maximumSize)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown nud_minimumSize;
        private System.Windows.Forms.NumericUpDown nud_maximumSize;
        private System.Windows.Forms.ComboBox cbx_MaximumSizeUnits;
        private System.Windows.Forms.ComboBox cbx_MinimumSizeUnits;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbx_Option;
        private System.Windows.Forms.Label lbl_And;

        [WelmeVio.Globalization.TargetedLocalizedSetting(@"lbl_And", @"Text")]
        private static string lsLbl_AndText = @"And"; 
        [WelmeVio.Globalization.TargetedLocalizedSetting(@"cbx_MinimumSizeUnits", @"Tag")]
        private static string lsCbx_MinimumSizeUnitsTag = @"MB"; 
        [WelmeVio.Globalization.TargetedLocalizedSetting(@"cbx_MaximumSizeUnits", @"Tag")]
        private static string lsCbx_MaximumSizeUnitsTag = @"MB"; 
        [WelmeVio.Globalization.LocalizedSetting]
        private static string lsLessThan = @"Less than"; 
        [WelmeVio.Globalization.LocalizedSetting]
        private static string lsBetween = @"Between"; 
        [WelmeVio.Globalization.LocalizedSetting]
        private static string lsGreaterThan = @"Greater than";
    }
}
