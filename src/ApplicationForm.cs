/*
 * Builds the main window's content in code: a mode switch above one view area, with a Restore
 * button below it. The browse controls share one SelectJobController, and the search control
 * brings its own two providers; all three are registered with the MainFormController singleton,
 * whose RestoreMode decides which view's choice is restored. The form follows the controller's
 * repositoryUpdated and selectionsChanged events to refresh the message label and the Restore
 * button, and it unsubscribes when it closes. The welcome dialog appears inside the constructor,
 * before the window. OnShown then loads the known backups and applies any job selection given on
 * the command line.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;
using ZalreRa.Controls;
using ZalreRa.Controls.BackupSelection;
using ZalreRa.Controls.RestoreTree;
using ZalreRa.Controls.SearchAll;
using ZalreRa.Settings;

namespace ZalreRa
{
	/// <summary>
	/// The main window: the browse view (job, day and time, folder tree and files) or the search
	/// view, the Restore button, and the number of loaded backups in the message label.
	/// </summary>
	public partial class ApplicationForm : Form
	{
		[LocalizedSetting]
		private static string lsBrowse = "Browse a backup";

		[LocalizedSetting]
		private static string lsSearch = "Search all backups";

		[LocalizedSetting]
		private static string lsRestore = "Restore...";

		/// <summary>
		/// One instance serves as Controller for the job selector, the folder tree and the file
		/// details, so a backup chosen in one of them drives the other two.
		/// </summary>
		private readonly SelectJobController selectJobController = new SelectJobController();
		private readonly SelectJobControl selectJobControl = new SelectJobControl();
		private readonly RestoreDirectoryTree restoreDirectoryTree = new RestoreDirectoryTree();
		private readonly RestoreTreeDetails restoreTreeDetails = new RestoreTreeDetails();
		private readonly SearchAllControl searchAllControl = new SearchAllControl();
		private readonly SplitContainer treeSplit = new SplitContainer();
		private readonly RadioButton browseRadioButton = new RadioButton();
		private readonly RadioButton searchRadioButton = new RadioButton();
		private readonly Button restoreButton = new Button();

		static ApplicationForm()
		{
			// A static constructor runs before the first instance constructor, so these texts are
			// loaded before BuildViews reads them.
			LocalizedSettings.Load(typeof(ApplicationForm));
		}

		public ApplicationForm(string[] args)
		{
			// This has to come first: it creates the designer panels, the message label and the
			// menu item that BuildViews and the lines below use.
			InitializeComponent();

			MainFormController controller = MainFormController.Instance;
			controller.Owner = this;
			controller.Args = args;

			BuildViews();

			// The browse controller and the two search providers each serve one RestoreMode:
			// Browse, Search and VersionsSearch.
			controller.RegisterRestoreObjectProvider(selectJobController);
			controller.RegisterRestoreObjectProvider(searchAllControl.SearchProvider);
			controller.RegisterRestoreObjectProvider(searchAllControl.VersionsSearchProvider);
			// The controller is a singleton that outlives this form, so ApplicationForm_FormClosed
			// removes both handlers again.
			controller.repositoryUpdated += new EventHandler(controller_RepositoryUpdated);
			controller.selectionsChanged += new EventHandler(controller_SelectionsChanged);
			// This matches browseRadioButton, which BuildViews leaves checked.
			controller.RestoreMode = RestoreModeType.Browse;
			FormClosed += new FormClosedEventHandler(ApplicationForm_FormClosed);

			newRestoreToolStripMenuItem.Click += delegate { controller.ShowLoadCataloguesForm(); };
			messageLabel.Text = controller.GetBackupLoadedString();

			// ShowDialog is modal, so the constructor waits here, and the main window appears only
			// after the welcome dialog closes.
			ShowWelcomeScreen();
		}

		private void BuildViews()
		{
			browseRadioButton.Text = lsBrowse;
			browseRadioButton.AutoSize = true;
			browseRadioButton.Checked = true;
			searchRadioButton.Text = lsSearch;
			searchRadioButton.AutoSize = true;
			// Only one handler is attached. Checking either radio button unchecks the other in the
			// same panel, so this event fires on every switch of mode.
			browseRadioButton.CheckedChanged += new EventHandler(modeRadioButton_CheckedChanged);

			FlowLayoutPanel modePanel = new FlowLayoutPanel();
			modePanel.AutoSize = true;
			modePanel.Dock = DockStyle.Fill;
			modePanel.Controls.Add(browseRadioButton);
			modePanel.Controls.Add(searchRadioButton);
			stepControlPanel2.Controls.Add(modePanel);

			selectJobControl.Controller = selectJobController;
			restoreDirectoryTree.Controller = selectJobController;
			restoreTreeDetails.Controller = selectJobController;
			restoreDirectoryTree.FileDetailListView = restoreTreeDetails.ListView;

			// The browse view: the backup selection on the left, its folders and files beside it.
			selectJobControl.Dock = DockStyle.Left;
			selectJobControl.Width = 250;
			treeSplit.Dock = DockStyle.Fill;
			restoreDirectoryTree.Dock = DockStyle.Fill;
			restoreTreeDetails.Dock = DockStyle.Fill;
			treeSplit.Panel1.Controls.Add(restoreDirectoryTree);
			treeSplit.Panel2.Controls.Add(restoreTreeDetails);
			// WinForms docks controls from the last one added back to the first. selectJobControl
			// is added after treeSplit, so it takes the left 250 px first and treeSplit fills the
			// rest; searchAllControl fills everything while the other two are hidden.
			stepControlPanel1.Controls.Add(treeSplit);
			stepControlPanel1.Controls.Add(selectJobControl);

			searchAllControl.Dock = DockStyle.Fill;
			searchAllControl.Visible = false;
			stepControlPanel1.Controls.Add(searchAllControl);

			restoreButton.Text = lsRestore;
			restoreButton.AutoSize = true;
			// The button stays disabled until selectionsChanged reports IsRestoreAllowed.
			restoreButton.Enabled = false;
			restoreButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// The Right anchor keeps the button 8 px from the panel's right edge when the panel
			// resizes.
			restoreButton.Location = new System.Drawing.Point(stepControlPanel3.Width - restoreButton.Width - 8, 6);
			restoreButton.Click += delegate { MainFormController.Instance.Restore(); };
			stepControlPanel3.Controls.Add(restoreButton);

			// Rows: the mode switch, the view, the Restore button; the other steps stay empty.
			for (int row = 0; row < innerLayoutPanel.RowStyles.Count; row++)
				innerLayoutPanel.RowStyles[row] = new RowStyle(SizeType.Absolute, 0F);
			// Row 1 takes all the height left after the 30 px and 40 px rows; every other row
			// keeps the zero height set by the loop.
			innerLayoutPanel.RowStyles[0] = new RowStyle(SizeType.Absolute, 30F);
			innerLayoutPanel.RowStyles[1] = new RowStyle(SizeType.Percent, 100F);
			innerLayoutPanel.RowStyles[2] = new RowStyle(SizeType.Absolute, 40F);
		}

		/// <summary>
		/// Shown before the main window while enabled; "Do not show this screen again" is saved.
		/// </summary>
		private static void ShowWelcomeScreen()
		{
			// The setting is read on every start, so once NeverShow has been saved the dialog is
			// skipped.
			if (!RestoreUISettings.Instance.ShowSplashScreen)
				return;

			using (WelcomeScreenForm welcome = new WelcomeScreenForm())
			{
				welcome.ShowDialog();
				if (welcome.NeverShow)
				{
					RestoreUISettings.Instance.ShowSplashScreen = false;
					RestoreUISettings.Instance.SaveSettings();
				}
			}
		}

		/// <summary>
		/// Once the main window shows, the known backups are loaded.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			// This runs after base.OnShown, so the window is already on screen; SelectJobFromArgs
			// reads the metadata cache right after this call returns.
			MainFormController.Instance.CataloguesLoadKnown(int.MaxValue);
			SelectJobFromArgs();
		}

		/// <summary>
		/// With -keys: and -select:, the backup found for the selected key is shown selected.
		/// </summary>
		private void SelectJobFromArgs()
		{
			MainFormController controller = MainFormController.Instance;
			CatalogueKey key = controller.RUIDP.JobToSelect_KeyValuePair.Key;
			// Nothing is selected without execution keys or without a key to select.
			if (!controller.HasExecutionKeys || key == null)
				return;

			// The browse controller is reloaded before its control is asked to select a job.
			selectJobController.Reload();

			foreach (CatalogueMetadata metadata in controller.RUIDP.Metadata.CacheMetadata.Values)
			{
				// The first metadata entry whose key matches is selected. If none matches, the
				// selection is left as it is.
				if (metadata.GetCatalogueKey() == key)
				{
					selectJobControl.SelectJob(metadata.JobName, metadata.JobRunTime);
					return;
				}
			}
		}

		/// <summary>
		/// The window and its browse controller stop following the shared controller.
		/// </summary>
		private void ApplicationForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Removing a new delegate instance works because delegates compare equal when their
			// target and method are the same.
			MainFormController.Instance.repositoryUpdated -= new EventHandler(controller_RepositoryUpdated);
			MainFormController.Instance.selectionsChanged -= new EventHandler(controller_SelectionsChanged);
			// The form owns the browse controller and disposes it here.
			selectJobController.Dispose();
		}

		private void modeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			bool browse = browseRadioButton.Checked;
			selectJobControl.Visible = browse;
			treeSplit.Visible = browse;
			searchAllControl.Visible = !browse;
			// Going back to the search view restores the mode of the list the user last checked
			// in, not always Search.
			MainFormController.Instance.RestoreMode = browse ? RestoreModeType.Browse : searchAllControl.ActiveRestoreMode;
		}

		/// <summary>
		/// Raised off the UI thread while backups load.
		/// </summary>
		private void controller_RepositoryUpdated(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// BeginInvoke posts the same handler to the UI thread and returns at once, so the
				// loading thread does not wait for the label.
				BeginInvoke(new EventHandler(controller_RepositoryUpdated), sender, e);
				return;
			}
			messageLabel.Text = MainFormController.Instance.GetBackupLoadedString();
		}

		private void controller_SelectionsChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(controller_SelectionsChanged), sender, e);
				return;
			}
			// The Restore button follows the controller's verdict for the current mode after every
			// selection change.
			restoreButton.Enabled = MainFormController.Instance.IsRestoreAllowed;
		}
	}
}
