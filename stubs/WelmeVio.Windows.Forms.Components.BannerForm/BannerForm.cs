// Stand-in for the framework's WelmeVio.Windows.Forms.Components.BannerForm: a dialog with a title banner, a content area and OK/Cancel/Custom buttons.
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.BA.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components.BannerForm
{
	/// <summary>
	/// Top to bottom: a banner (Title and Description; a small one with the title only), a content
	/// panel, and the buttons chosen by ButtonSelection. A click raises OnButtonClicked, then closes
	/// the form unless the handler set OkToClose to false.
	/// </summary>
	public class BannerForm : Form
	{
		public delegate void ButtonClickedEventHandler(object sender, ref BannerFormEventArgs e);

		private const int LargeBannerHeight = 92;
		private const int SmallBannerHeight = 33;

		/// <summary>Where subclasses put their controls.</summary>
		protected Panel pnlContent;

		private readonly Panel pnlBanner;
		private readonly Label lblTitle;
		private readonly Label lblDescription;
		private readonly Panel pnlSeparator;
		private readonly Panel pnlButtons;
		private readonly Button btnOK;
		private readonly Button btnCancel;
		private readonly Button btnCustom;
		private BannerFormType buttonSelection = BannerFormType.OKCancel;
		private string okButtonText;
		private string cancelButtonText;
		private string customButtonText;
		private bool showSmallTitlePanel;
		private bool showSmallTitleSeparator;

		public event ButtonClickedEventHandler OnButtonClicked;

		public BannerForm()
		{
			SuspendLayout();

			lblTitle = new Label
			{
				AutoSize = false,
				Font = new Font(Font.FontFamily, 12f, FontStyle.Bold),
				Location = new Point(12, 12),
				Size = new Size(380, 24),
				Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
				UseMnemonic = false
			};
			lblDescription = new Label
			{
				AutoSize = false,
				Location = new Point(28, 42),
				Size = new Size(364, 40),
				Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
				UseMnemonic = false
			};
			pnlBanner = new Panel { Dock = DockStyle.Top, Height = LargeBannerHeight, BackColor = Color.White };
			pnlBanner.Controls.Add(lblTitle);
			pnlBanner.Controls.Add(lblDescription);

			pnlSeparator = new Panel { Dock = DockStyle.Top, Height = 1, BackColor = Color.DarkGray };

			btnOK = NewButton(BannerFormType.OK);
			btnCancel = NewButton(BannerFormType.Cancel);
			btnCustom = NewButton(BannerFormType.Custom);
			var buttonFlow = new FlowLayoutPanel
			{
				Dock = DockStyle.Fill,
				FlowDirection = FlowDirection.RightToLeft,
				Padding = new Padding(6, 5, 6, 0),
				WrapContents = false
			};
			buttonFlow.Controls.Add(btnCustom);
			buttonFlow.Controls.Add(btnCancel);
			buttonFlow.Controls.Add(btnOK);
			pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			pnlButtons.Controls.Add(buttonFlow);

			pnlContent = new Panel { Dock = DockStyle.Fill, Name = "pnlContent" };

			// Docking runs from the last child to the first: banner, separator, buttons, then content.
			Controls.Add(pnlContent);
			Controls.Add(pnlButtons);
			Controls.Add(pnlSeparator);
			Controls.Add(pnlBanner);

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(413, 304);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;

			ApplyButtons();
			ApplyBanner();
			ResumeLayout(false);
		}

		public string Title
		{
			get { return lblTitle.Text; }
			set { lblTitle.Text = value; }
		}

		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; }
		}

		/// <summary>Text of the OK button ("OK", or "Retry" in Retry_Skip_Abort, unless set).</summary>
		public string OKButtonText
		{
			get { return btnOK.Text; }
			set { okButtonText = value; ApplyButtons(); }
		}

		/// <summary>Text of the Cancel button ("Cancel", or "Skip" in Retry_Skip_Abort, unless set).</summary>
		public string CancelButtonText
		{
			get { return btnCancel.Text; }
			set { cancelButtonText = value; ApplyButtons(); }
		}

		/// <summary>Text of the Custom button ("Custom", or "Abort" in Retry_Skip_Abort, unless set).</summary>
		public string CustomButtonText
		{
			get { return btnCustom.Text; }
			set { customButtonText = value; ApplyButtons(); }
		}

		/// <summary>Which buttons are shown: OK, Cancel, Custom, OKCancel or all three (Retry_Skip_Abort).</summary>
		public BannerFormType ButtonSelection
		{
			get { return buttonSelection; }
			set { buttonSelection = value; ApplyButtons(); }
		}

		/// <summary>A small banner with the title only.</summary>
		public bool ShowSmallTitlePanel
		{
			get { return showSmallTitlePanel; }
			set { showSmallTitlePanel = value; ApplyBanner(); }
		}

		/// <summary>A line under the small banner (the large one always has it).</summary>
		public bool ShowSmallTitleSeparator
		{
			get { return showSmallTitleSeparator; }
			set { showSmallTitleSeparator = value; ApplyBanner(); }
		}

		/// <summary>
		/// Converts and checks every enabled TextBoxWithBrowse and ComboBoxWithValidator on the form.
		/// On a failure the form, when shown, says what is wrong (offering to keep the value where
		/// the validator allows it); a form that is not shown just returns false.
		/// </summary>
		protected bool ValidateMe()
		{
			return ValidateChildren(this);
		}

		private bool ValidateChildren(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (!control.Enabled)
					continue;

				string error = null;
				bool valid = true;
				bool bypassable = false;

				var textBox = control as TextBoxWithBrowse;
				var comboBox = control as ComboBoxWithValidator;
				if (textBox != null)
				{
					valid = textBox.ValidateText(out error);
					bypassable = !textBox.Validator.DisableBypassOnFail;
				}
				else if (comboBox != null)
				{
					valid = comboBox.ValidateText(out error);
					bypassable = !comboBox.Validator.DisableBypassOnFail;
				}
				else if (!ValidateChildren(control))
				{
					return false;
				}

				if (!valid && !ReportInvalid(control, error, bypassable))
					return false;
			}

			return true;
		}

		/// <summary>True when the user chose to keep the invalid value.</summary>
		private bool ReportInvalid(Control control, string error, bool bypassable)
		{
			if (!Visible)
				return false;

			control.Focus();
			if (bypassable)
				return MessageBox.Show(this, error + "\n\nUse this value anyway?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;

			MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}

		private Button NewButton(BannerFormType type)
		{
			var button = new Button { AutoSize = true, MinimumSize = new Size(75, 23), Margin = new Padding(3, 2, 3, 3), UseVisualStyleBackColor = true };
			button.Click += (sender, e) => ButtonClicked(type);
			return button;
		}

		private void ButtonClicked(BannerFormType type)
		{
			var args = new BannerFormEventArgs(type);
			ButtonClickedEventHandler handler = OnButtonClicked;
			if (handler != null)
				handler(this, ref args);

			if (!args.OkToClose)
				return;

			DialogResult = ResultOf(type);
			if (!Modal)
				Close();
		}

		private DialogResult ResultOf(BannerFormType type)
		{
			bool retrySkipAbort = buttonSelection == BannerFormType.Retry_Skip_Abort;
			switch (type)
			{
				case BannerFormType.OK:
					return retrySkipAbort ? DialogResult.Retry : DialogResult.OK;
				case BannerFormType.Cancel:
					return retrySkipAbort ? DialogResult.Ignore : DialogResult.Cancel;
				default:
					return DialogResult.Abort;
			}
		}

		private void ApplyButtons()
		{
			bool retrySkipAbort = buttonSelection == BannerFormType.Retry_Skip_Abort;
			btnOK.Text = okButtonText ?? (retrySkipAbort ? "&Retry" : "OK");
			btnCancel.Text = cancelButtonText ?? (retrySkipAbort ? "&Skip" : "Cancel");
			btnCustom.Text = customButtonText ?? (retrySkipAbort ? "&Abort" : "Custom");

			btnOK.Visible = buttonSelection == BannerFormType.OK || buttonSelection == BannerFormType.OKCancel || retrySkipAbort;
			btnCancel.Visible = buttonSelection == BannerFormType.Cancel || buttonSelection == BannerFormType.OKCancel || retrySkipAbort;
			btnCustom.Visible = buttonSelection == BannerFormType.Custom || retrySkipAbort;
		}

		private void ApplyBanner()
		{
			pnlBanner.Height = showSmallTitlePanel ? SmallBannerHeight : LargeBannerHeight;
			lblTitle.Top = showSmallTitlePanel ? 6 : 12;
			lblDescription.Visible = !showSmallTitlePanel;
			pnlSeparator.Visible = !showSmallTitlePanel || showSmallTitleSeparator;
		}
	}
}
