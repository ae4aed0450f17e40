/*
 * Shows a restart prompt whose OK and Cancel buttons offer restarting now or later, above a single
 * label whose text comes from the form's resources. Static strings marked for localization are
 * applied after the designer layout is built. The form's height follows the label: whenever the
 * label resizes, the form is set to the label's height plus 100 pixels.
 */
namespace ZalreRa.Confirmation.Controls
{
    using System;
    using System.Windows.Forms;

    using WelmeVio.Windows.Forms.Components;
    using WelmeVio.Windows.Forms.Components.BannerForm;
    using WelmeVio.Globalization;

    /// <summary>
    /// A form for showing the reboot form in restore.
    /// </summary>
    public class RebootForm : BannerForm
    {
        /// <summary>
        /// Defaults keyed to the form's Title, Text and button text properties; the last string is
        /// keyed to label1.Text.
        /// </summary>
        [TargetedLocalizedSetting("Title")]
        private static string lsTitle = "System restart required";
        [TargetedLocalizedSetting("Text")]
        private static string lsText = "BackupAssist - Restore";
        [TargetedLocalizedSetting("OKButtonText")]
        private static string lsOKButtonText = "Restart now";
        [TargetedLocalizedSetting("CancelButtonText")]
        private static string lsCancelButtonText = "I will restart later";
        [TargetedLocalizedSetting("label1", "Text")]
        private static string lsLabel1Text = "This machine must be restarted to complete the restore process.  If you need to save and close programs before restarting, click 'I will restart later'.  BackupAssist strongly recommends that you restart as soon as possible.";

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Set up in InitializeComponent to resize label1 vertically with zero margin and zero
        /// minimum height, which fires label1's SizeChanged.
        /// </summary>
        private VerticalAutoResizeProvider verticalAutoResizeProvider1;

        /// <summary>
        /// The designer components
        /// </summary>
        private System.ComponentModel.IContainer components;
    
        /// <summary>
        /// Create a new <see cref="RebootForm"/>.
        /// </summary>
        public RebootForm()
        {
            // The layout comes first so that label1 and the banner properties exist when
            // localization runs.
            this.InitializeComponent();
            LocalizedSettings.LocalizeControl(this, typeof(RebootForm));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RebootForm));
            this.label1 = new System.Windows.Forms.Label();
            this.verticalAutoResizeProvider1 = new VerticalAutoResizeProvider();
            ((System.ComponentModel.ISupportInitialize)(this.verticalAutoResizeProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 34);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(15, 10, 15, 10);
            this.label1.Size = new System.Drawing.Size(410, 59);
            this.label1.TabIndex = 2007;
            this.label1.Text = resources.GetString("label1.Text");
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.label1, true);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.label1, 0);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.label1, 0);
            this.label1.SizeChanged += new System.EventHandler(this.label1_SizeChanged);
            // 
            // RebootForm
            // 
            this.AcceptButton = null;
            this.ButtonSelection = BannerFormType.OKCancel;
            this.CancelButtonText = "I will restart later";
            this.ClientSize = new System.Drawing.Size(410, 135);
            this.Controls.Add(this.label1);
            this.Name = "RebootForm";
            this.OKButtonText = "Restart now";
            this.ShowSmallTitlePanel = true;
            this.ShowSmallTitleSeparator = true;
            this.Text = "BackupAssist - Restore";
            this.Title = "System restart required";
            this.Controls.SetChildIndex(this.label1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.verticalAutoResizeProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The event handler for label1's SizeChanged event.
        /// </summary>
        /// <param name="sender"> The sender </param>
        /// <param name="e"> The event argments </param>
        private void label1_SizeChanged(object sender, EventArgs e)
        {
            // The extra 100 pixels are a fixed allowance for the rest of the form; for example, a
            // 59-pixel label gives a form 159 pixels high.
            this.Height = this.label1.Height + 100;
        }
    }
}
