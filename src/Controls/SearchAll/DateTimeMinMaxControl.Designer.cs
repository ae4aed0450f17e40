namespace ZalreRa.Controls.SearchAll
{
    partial class DateTimeMinMaxControl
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
            this.dtp_MaximumDate = new System.Windows.Forms.DateTimePicker();
            this.dtp_MinimumDate = new System.Windows.Forms.DateTimePicker();
            this.lbl_And = new System.Windows.Forms.Label();
            this.cbx_Option = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtp_MaximumDate
            // 
            this.dtp_MaximumDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dtp_MaximumDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_MaximumDate.Location = new System.Drawing.Point(171, 30);
            this.dtp_MaximumDate.Name = "dtp_MaximumDate";
            this.dtp_MaximumDate.Size = new System.Drawing.Size(94, 20);
            this.dtp_MaximumDate.TabIndex = 3;
            this.dtp_MaximumDate.ValueChanged += new System.EventHandler(this.dtp_MaximumDate_ValueChanged);
            // 
            // dtp_MinimumDate
            // 
            this.dtp_MinimumDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dtp_MinimumDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_MinimumDate.Location = new System.Drawing.Point(171, 3);
            this.dtp_MinimumDate.Name = "dtp_MinimumDate";
            this.dtp_MinimumDate.Size = new System.Drawing.Size(94, 20);
            this.dtp_MinimumDate.TabIndex = 2;
            this.dtp_MinimumDate.ValueChanged += new System.EventHandler(this.dtp_MinimumDate_ValueChanged);
            // 
            // lbl_And
            // 
            this.lbl_And.AutoSize = true;
            this.lbl_And.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_And.Location = new System.Drawing.Point(3, 27);
            this.lbl_And.Name = "lbl_And";
            this.lbl_And.Size = new System.Drawing.Size(162, 27);
            this.lbl_And.TabIndex = 1;
            this.lbl_And.Text = "And";
            this.lbl_And.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_And.Visible = false;
            // 
            // cbx_Option
            // 
            this.cbx_Option.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_Option.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Option.FormattingEnabled = true;
            this.cbx_Option.Location = new System.Drawing.Point(3, 3);
            this.cbx_Option.Name = "cbx_Option";
            this.cbx_Option.Size = new System.Drawing.Size(162, 21);
            this.cbx_Option.TabIndex = 0;
            this.cbx_Option.SelectedIndexChanged += new System.EventHandler(this.cbx_Option_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbx_Option, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_And, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtp_MinimumDate, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtp_MaximumDate, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(268, 54);
            this.tableLayoutPanel1.TabIndex = 0;

            // 
            // DateTimeMinMaxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DateTimeMinMaxControl";
            this.Size = new System.Drawing.Size(268, 54);
            this.Load += new System.EventHandler(this.DateTimeMinMaxControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dtp_MaximumDate;
        private System.Windows.Forms.DateTimePicker dtp_MinimumDate;
        private System.Windows.Forms.Label lbl_And;
        private System.Windows.Forms.ComboBox cbx_Option;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        [WelmeVio.Globalization.TargetedLocalizedSetting(@"lbl_And", @"Text")]
        private static string lsLbl_AndText = @"And"; 
        [WelmeVio.Globalization.LocalizedSetting]
        private static string lsBefore = @"Before"; 
        [WelmeVio.Globalization.LocalizedSetting]
        private static string lsAfter = @"After"; 
        [WelmeVio.Globalization.LocalizedSetting]
        private static string lsBetween = @"Between";
    }
}
