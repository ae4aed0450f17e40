/*
 * Shows a modal choice of four ways to load backups and, when OK is pressed, calls the matching
 * MainFormController method before closing with DialogResult.OK. The four radio buttons share one
 * FlowLayoutPanel, so checking one clears the others, and the first starts checked, so exactly one
 * branch of the OK handler always runs. Cancel closes the dialog without touching the controller.
 */
using System;
using System.Windows.Forms;
using WelmeVio.Globalization;

namespace ZalreRa
{
	/// <summary>
	/// Offers the ways MainFormController has to load backups; OK runs the chosen one with all the
	/// backups found.
	/// </summary>
	public class FindCatalogueForm : Form
	{
		[LocalizedSetting]
		private static string lsTitle = "Load backups";
		[LocalizedSetting]
		private static string lsKnown = "Known backups";
		[LocalizedSetting]
		private static string lsKnownAndDeleted = "Known and deleted backups";
		[LocalizedSetting]
		private static string lsBrowse = "Backups in a folder I choose...";
		[LocalizedSetting]
		private static string lsTape = "Backups on tape drives";
		[LocalizedSetting]
		private static string lsOK = "OK";
		[LocalizedSetting]
		private static string lsCancel = "Cancel";

		private readonly MainFormController controller;
		private readonly RadioButton knownRadioButton = new RadioButton();
		private readonly RadioButton knownAndDeletedRadioButton = new RadioButton();
		private readonly RadioButton browseRadioButton = new RadioButton();
		private readonly RadioButton tapeRadioButton = new RadioButton();

		/// <summary>
		/// Static field initializers run before this body, so the English defaults above are set
		/// first, and whatever LocalizedSettings.Load leaves in these fields is what the
		/// constructor later reads into the control text.
		/// </summary>
		static FindCatalogueForm()
		{
			LocalizedSettings.Load(typeof(FindCatalogueForm));
		}

		public FindCatalogueForm(MainFormController controller)
		{
			this.controller = controller;

			Text = lsTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.FlowDirection = FlowDirection.TopDown;
			panel.AutoSize = true;
			panel.Padding = new Padding(10);
			// All four buttons go into the same panel, which is what makes them one mutually
			// exclusive group.
			foreach (RadioButton radioButton in new[] { knownRadioButton, knownAndDeletedRadioButton, browseRadioButton, tapeRadioButton })
			{
				radioButton.AutoSize = true;
				panel.Controls.Add(radioButton);
			}
			knownRadioButton.Text = lsKnown;
			knownAndDeletedRadioButton.Text = lsKnownAndDeleted;
			browseRadioButton.Text = lsBrowse;
			tapeRadioButton.Text = lsTape;
			// With one button checked from the start, the OK handler's final else is reached only
			// when the tape option is chosen.
			knownRadioButton.Checked = true;

			Button okButton = new Button();
			okButton.Text = lsOK;
			okButton.Click += new EventHandler(okButton_Click);
			Button cancelButton = new Button();
			cancelButton.Text = lsCancel;
			// Setting DialogResult on the button closes the modal dialog directly; the OK button
			// has none, so its click handler can run the load first.
			cancelButton.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.AutoSize = true;
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			panel.Controls.Add(buttons);

			Controls.Add(panel);
			// Enter clicks OK through AcceptButton and Escape clicks Cancel through CancelButton.
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (knownRadioButton.Checked)
				controller.CataloguesLoadKnown(int.MaxValue);
			else if (knownAndDeletedRadioButton.Checked)
				controller.CataloguesLoadKnownAndDeleted(int.MaxValue);
			else if (browseRadioButton.Checked)
				controller.CataloguesBrowseAndLoad(int.MaxValue);
			else
				controller.LoadCataloguesFromTapeDrives();
			// Assigned only after the controller call returns, so it closes the dialog only after
			// loading is started; this line is skipped if that call throws.
			DialogResult = DialogResult.OK;
		}
	}
}
