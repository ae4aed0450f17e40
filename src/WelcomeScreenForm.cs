/*
 * A welcome dialog that shows a splash picture with an OK button and a "do not show again" check
 * box. A custom-build splash image is used when one exists; otherwise the picture is chosen from
 * the test culture's language. The caller reads NeverShow after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.Custom;
using WelmeVio.Globalization;
using WelmeVio.Windows.Forms.Components;

namespace ZalreRa
{
	public class WelcomeScreenForm : System.Windows.Forms.Form
	{
		[TargetedLocalizedSetting("Text")]
		private static string lsText = "  ";

		[TargetedLocalizedSetting("btn_Close", "Text")]
		private static string lsBtn_CloseText = "OK";

		[TargetedLocalizedSetting("cbx_neverShow", "Text")]
		private static string lsCbx_neverShowText = "Do not show this screen again";
		private System.Windows.Forms.PictureBox pictureBox1;
		private CheckBox cbx_neverShow;
		private CortexButton btn_Close;
		private WelmeVio.Windows.Forms.BorderedPanels.BorderedPanel borderedPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WelcomeScreenForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent so the localized texts replace the designer's.
			LocalizedSettings.LocalizeControl(this, typeof(WelcomeScreenForm));

		    if (WelcomeScreenAvailable)
		    {
		        // Assigns each contained image in turn, so if there were several, the last one
		        // would remain.
		        foreach (var image in CustomBuild.Instance.RestoreConsoleSplashImage)
		        {
                    pictureBox1.Image = image;
		        }
		    }
		    else
		    {
		        if (LocalizationMode.HaveTestCulture)
		        {
		            // Only the first two characters are compared, case-sensitively: "fr-FR" gives
		            // French, "de-AT" gives German, and "es" or "FR" fall back to English. A test
		            // culture shorter than two characters makes Substring throw.
		            switch (LocalizationMode.TestCulture.Substring(0, 2))
		            {
		                case "fr":
		                    pictureBox1.Image = ZalreRa.Properties.Resources.WelcomeScreenFr;
		                    break;

		                case "de":
		                    pictureBox1.Image = ZalreRa.Properties.Resources.WelcomeScreenDE;
		                    break;

		                default:
		                    pictureBox1.Image = ZalreRa.Properties.Resources.WelcomeScreenEN;
		                    break;
		            }
                }
                else
                {
                    pictureBox1.Image = ZalreRa.Properties.Resources.WelcomeScreenEN;
                }
		    }
		}

        public static bool WelcomeScreenAvailable
        {
            get
            {
                // The constructor uses this to decide between the custom image and the built-in
                // resources.
                return !CustomBuild.Instance.RestoreConsoleSplashImage.IsEmpty;
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if ( null != components )
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		public bool NeverShow
		{
			get
			{
				// Reflects the check box state, so it is meaningful once the user has closed the
				// dialog.
				return cbx_neverShow.Checked;
			}
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeScreenForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbx_neverShow = new System.Windows.Forms.CheckBox();
            this.btn_Close = new WelmeVio.Windows.Forms.Components.CortexButton();
            this.borderedPanel1 = new WelmeVio.Windows.Forms.BorderedPanels.BorderedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.borderedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ZalreRa.Properties.Resources.WelcomeScreenEN;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(790, 535);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // cbx_neverShow
            // 
            this.cbx_neverShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbx_neverShow.AutoSize = true;
            this.cbx_neverShow.Location = new System.Drawing.Point(536, 10);
            this.cbx_neverShow.Name = "cbx_neverShow";
            this.cbx_neverShow.Size = new System.Drawing.Size(170, 17);
            this.cbx_neverShow.TabIndex = 14;
            this.cbx_neverShow.Text = "Do not show this screen again";
            this.cbx_neverShow.UseVisualStyleBackColor = true;
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.btn_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.btn_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Close.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Close.Location = new System.Drawing.Point(711, 6);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 15;
            this.btn_Close.Text = "OK";
            this.btn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Close.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_Close.UseVisualStyleBackColor = true;
            // 
            // borderedPanel1
            // 
            this.borderedPanel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.borderedPanel1.BorderColor = System.Drawing.Color.DimGray;
            this.borderedPanel1.Controls.Add(this.btn_Close);
            this.borderedPanel1.Controls.Add(this.cbx_neverShow);
            this.borderedPanel1.CornerHeightReduction = WelmeVio.Windows.Forms.BorderedPanels.CornerReductionType.Full;
            this.borderedPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.borderedPanel1.FillClientArea = false;
            this.borderedPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.borderedPanel1.GradientColor1 = System.Drawing.Color.Red;
            this.borderedPanel1.GradientColor2 = System.Drawing.Color.Blue;
            this.borderedPanel1.GradientFill = false;
            this.borderedPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.borderedPanel1.Location = new System.Drawing.Point(0, 521);
            this.borderedPanel1.Name = "borderedPanel1";
            this.borderedPanel1.RectangleEdges = WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Bottom;
            this.borderedPanel1.Size = new System.Drawing.Size(789, 35);
            this.borderedPanel1.TabIndex = 16;
            // 
            // WelcomeScreenForm
            // 
            this.AcceptButton = this.btn_Close;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(789, 556);
            this.ControlBox = false;
            this.Controls.Add(this.borderedPanel1);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeScreenForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  ";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.borderedPanel1.ResumeLayout(false);
            this.borderedPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
