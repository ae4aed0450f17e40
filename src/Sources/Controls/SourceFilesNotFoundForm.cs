/*
 * Shows a fixed dialog that lists restore selections which could not be found, in one "Expected
 * location" column, with Browse, Remove items and Cancel buttons. The constructor builds the
 * layout in InitializeComponent and then applies localized text to the form and its named
 * controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.Globalization;

namespace ZalreRa.Sources.Controls
{
	/// <summary>
	/// Summary description for SourceFilesNotFoundForm.
	/// </summary>
    public class SourceFilesNotFoundForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListView listView1;
		/// <summary>
		/// Cancel button; it sits on the form itself below panel1, not inside it.
		/// </summary>
		private WelmeVio.Windows.Forms.Components.CortexButton cortexButton1;
		private WelmeVio.Windows.Forms.Components.CortexButton cortexButton2;
		private WelmeVio.Windows.Forms.Components.CortexButton cortexButton3;
		/// <summary>
		/// The only list column, set 418 wide to fill most of the 426-wide list.
		/// </summary>
		private System.Windows.Forms.ColumnHeader sourceHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        #region LocalSettings
        /// <summary>
        /// Each string replaces the Text of the form or of the control named in its attribute when
        /// LocalizeControl runs.
        /// </summary>
        [TargetedLocalizedSetting("Text")]
        private static string lsText = "BackupAssist - Restore";

        [TargetedLocalizedSetting("cortexButton3", "Text")]
        private static string lsCortexButton3Text = "Browse...";

        [TargetedLocalizedSetting("cortexButton2", "Text")]
        private static string lsCortexButton2Text = "Remove items";

        [TargetedLocalizedSetting("cortexButton1", "Text")]
        private static string lsCortexButton1Text = "Cancel";

        [TargetedLocalizedSetting("sourceHeader", "Text")]
        private static string lsSourceHeaderText = "Expected location";

        [TargetedLocalizedSetting("label1", "Text")]
        private static string lsLabel1Text = "BackupAssist can't find the following restore selections.  \r\n";
        #endregion

		public SourceFilesNotFoundForm()
		{
			InitializeComponent();

            // Comes after InitializeComponent so that the targeted controls already exist.
            LocalizedSettings.LocalizeControl( this, typeof(SourceFilesNotFoundForm));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose frees the designer container. The base class disposes the
			// form in both cases.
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
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.sourceHeader = new System.Windows.Forms.ColumnHeader();
            this.cortexButton1 = new WelmeVio.Windows.Forms.Components.CortexButton();
            this.cortexButton2 = new WelmeVio.Windows.Forms.Components.CortexButton();
            this.cortexButton3 = new WelmeVio.Windows.Forms.Components.CortexButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(273, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "BackupAssist can\'t find the following restore selections.  \r\n";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.cortexButton2);
            this.panel1.Controls.Add(this.cortexButton3);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(5, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 335);
            this.panel1.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sourceHeader});
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(5, 50);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(426, 97);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // sourceHeader
            // 
            this.sourceHeader.Text = "Expected location";
            this.sourceHeader.Width = 418;
            // 
            // cortexButton1
            // 
            this.cortexButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cortexButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cortexButton1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cortexButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cortexButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cortexButton1.Location = new System.Drawing.Point(335, 385);
            this.cortexButton1.Name = "cortexButton1";
            this.cortexButton1.Size = new System.Drawing.Size(105, 25);
            this.cortexButton1.TabIndex = 2;
            this.cortexButton1.Text = "Cancel";
            this.cortexButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cortexButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cortexButton1.UseVisualStyleBackColor = true;
            // 
            // cortexButton2
            // 
            this.cortexButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cortexButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cortexButton2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cortexButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cortexButton2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cortexButton2.Location = new System.Drawing.Point(5, 210);
            this.cortexButton2.Name = "cortexButton2";
            this.cortexButton2.Size = new System.Drawing.Size(105, 25);
            this.cortexButton2.TabIndex = 2;
            this.cortexButton2.Text = "Remove items";
            this.cortexButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cortexButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cortexButton2.UseVisualStyleBackColor = true;
            // 
            // cortexButton3
            // 
            this.cortexButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cortexButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cortexButton3.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cortexButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cortexButton3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cortexButton3.Location = new System.Drawing.Point(5, 160);
            this.cortexButton3.Name = "cortexButton3";
            this.cortexButton3.Size = new System.Drawing.Size(105, 25);
            this.cortexButton3.TabIndex = 2;
            this.cortexButton3.Text = "Browse...";
            this.cortexButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cortexButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cortexButton3.UseVisualStyleBackColor = true;
            // 
            // SourceFilesNotFoundForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(448, 416);
            this.Controls.Add(this.cortexButton1);
            this.Controls.Add(this.panel1);
            this.Name = "SourceFilesNotFoundForm";
            this.Text = "BackupAssist - Restore";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
