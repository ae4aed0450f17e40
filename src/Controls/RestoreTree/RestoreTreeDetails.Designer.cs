using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZalreRa.Controls.RestoreTree
{
	partial class RestoreTreeDetails
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.browseFolderDetailListView = new WelmeVio.BA.IO.DirectoryPicker.DPListView.DPListView(this.components);
            this.mailboxDateRangeControl1 = new global::ZalreRa.Controls.RestoreTree.MailboxDateRangeControl();
            this.SuspendLayout();
            // 
            // browseFolderDetailListView
            // 
            this.browseFolderDetailListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.browseFolderDetailListView.CheckBoxes = true;
            this.browseFolderDetailListView.Controller = null;
            this.browseFolderDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseFolderDetailListView.Location = new System.Drawing.Point(0, 50);
            this.browseFolderDetailListView.Name = "browseFolderDetailListView";
            this.browseFolderDetailListView.Size = new System.Drawing.Size(332, 461);
            this.browseFolderDetailListView.TabIndex = 49;
            this.browseFolderDetailListView.UseCompatibleStateImageBehavior = false;
            this.browseFolderDetailListView.View = System.Windows.Forms.View.Details;
            // 
            // mailboxDateRangeControl1
            // 
            this.mailboxDateRangeControl1.AutoSize = true;
            this.mailboxDateRangeControl1.BackColor = System.Drawing.Color.White;
            this.mailboxDateRangeControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mailboxDateRangeControl1.Location = new System.Drawing.Point(0, 0);
            this.mailboxDateRangeControl1.Name = "mailboxDateRangeControl1";
            this.mailboxDateRangeControl1.Size = new System.Drawing.Size(332, 50);
            this.mailboxDateRangeControl1.TabIndex = 50;
            this.mailboxDateRangeControl1.Visible = false;
            // 
            // RestoreTreeDetails
            // 
            this.Controls.Add(this.browseFolderDetailListView);
            this.Controls.Add(this.mailboxDateRangeControl1);
            this.Name = "RestoreTreeDetails";
            this.Size = new System.Drawing.Size(332, 511);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private WelmeVio.BA.IO.DirectoryPicker.DPListView.DPListView browseFolderDetailListView;
        private MailboxDateRangeControl mailboxDateRangeControl1;

    }
}
