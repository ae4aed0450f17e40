/*
 * Drives the job browse view on a shown form: each test loads catalogues through the shared
 * MainFormController, then picks a job, day and time, and checks the tree, file details and
 * restore state. The constructor writes five backups and points ZALRERA_CATALOGUES at the
 * catalogues folder, so a known load sees four of them. The controller is a single shared
 * instance, so both the constructor and Dispose clear its catalogues, and Dispose also empties the
 * job-to-select fields; no test inherits another test's loads or selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;
using Xunit;
using ZalreRa.Controls;
using ZalreRa.Controls.BackupSelection;
using ZalreRa.Controls.RestoreTree;
using ZalreRa.RestoreObjects;

namespace ZalreRa.Tests
{
	public class BrowseTests : IDisposable
	{
		// Alpha runs once on OneRunDay and twice on TwoRunDay, the last day; Beta later. The runs lie
		// after today, so a calendar opens on the first day and -select: has to move it.
		private static readonly DateTime OneRunDay = new DateTime(2099, 11, 10), TwoRunDay = new DateTime(2099, 11, 12);
		private readonly TestBackups backups = new TestBackups();
		private readonly MainFormController controller = MainFormController.Instance;

		public BrowseTests()
		{
			backups.Add("backups/a1", "catalogues", "Alpha", OneRunDay.AddHours(9), "KM", Files("single/s.txt", "s"));
			backups.Add("backups/a2", "catalogues", "Alpha", TwoRunDay.AddHours(9), "KM", Files("morning/m.txt", "m"));
			// This run is the only one with two files; checking e.txt later gives a restore size
			// of 7, the length of its content "evening".
			backups.Add("backups/a3", "catalogues", "Alpha", TwoRunDay.AddHours(18), "KE", new Dictionary<string, string> { { "evening/e.txt", "evening" }, { "evening/f.txt", "f" } });
			backups.Add("backups/b1", "catalogues", "Beta", TwoRunDay.AddDays(5), "KB", Files("beta/b.txt", "b"));
			// b2 sits in the betaonly folder rather than catalogues, so the known load never sees
			// it and only the explicit folder load in the second test brings Beta back alone.
			backups.Add("backups/b2", "betaonly", "Beta", TwoRunDay.AddDays(6), "KB", Files("beta/b.txt", "b"));
			Environment.SetEnvironmentVariable("ZALRERA_CATALOGUES", backups.PathOf("catalogues"));
			controller.ClearCatalogues();
		}

		public void Dispose()
		{
			// The -select: test leaves a job to select in RUIDP on the shared controller; both
			// fields are emptied so a later test's load starts with nothing chosen.
			controller.RUIDP.JobToSelect_ExecutionKey = "";
			controller.RUIDP.JobToSelect_KeyValuePair = default(KeyValuePair<CatalogueKey, WelmeVio.Traverser.Path>);
			controller.ClearCatalogues();
			backups.Dispose();
		}

		private static Dictionary<string, string> Files(string path, string content)
		{
			return new Dictionary<string, string> { { path, content } };
		}

		/// <summary>The browse view wired as ApplicationForm.BuildViews wires it, on a shown form.</summary>
		private sealed class View : IDisposable
		{
			public readonly SelectJobController Controller = new SelectJobController();
			public readonly SelectJobControl Select = new SelectJobControl();
			public readonly RestoreDirectoryTree Tree = new RestoreDirectoryTree();
			public readonly RestoreTreeDetails Details = new RestoreTreeDetails();
			private readonly Form form = new Form { Width = 900, Height = 700 };

			public View()
			{
				Select.Controller = Controller;
				Tree.Controller = Controller;
				Details.Controller = Controller;
				// Giving the tree the details control's ListView is what lets a folder chosen in
				// the tree show its files in the details pane, as the first test checks.
				Tree.FileDetailListView = Details.ListView;
				Select.Dock = DockStyle.Left;
				Tree.Dock = DockStyle.Fill;
				Details.Dock = DockStyle.Right;
				// Tree, the Fill control, is added first so WinForms docks it last and it takes
				// only the space that Select and Details leave.
				form.Controls.Add(Tree);
				form.Controls.Add(Details);
				form.Controls.Add(Select);
				// The form is shown because WinForms reports Visible as false for every control on
				// a hidden form, and the tests read Times.Visible and backupDetailsControl1's
				// Visible.
				form.Show();
			}

			public ComboBox Jobs { get { return (ComboBox)Ui.Find(Select, "jobSelectionComboBox"); } }
			public DateSelector Calendar { get { return (DateSelector)Ui.Find(Select, "dateSelectionCalendar"); } }
			public Control Times { get { return Ui.Find(Select, "timeSelector1"); } }
			public ComboBox TimeList { get { return (ComboBox)Ui.Find(Times, "comboBox1"); } }
			public TreeView Folders { get { return (TreeView)Ui.Find(Tree, "directoryPicker"); } }
			public DateTime SelectedRun { get { return Controller.FileCatalogue.catalogueMetadata.JobRunTime; } }

			public void Dispose()
			{
				Controller.Dispose();
				form.Dispose();
			}
		}

		[Fact]
		public void BrowsingJobDayAndTimeShowsThatBackupAndCheckingAFileAllowsItsRestore()
		{
			Ui.Run(() =>
			{
				using (View view = new View())
				{
					controller.CataloguesLoadKnown(int.MaxValue);
					// Application.DoEvents processes pending window messages, so anything the load
					// queued for the UI thread has run before the job list is read.
					Application.DoEvents();
					Assert.Equal(new object[] { SelectJobController.SELECT_JOB, "Alpha", "Beta" }, view.Jobs.Items.Cast<object>());
					Assert.Equal(SelectJobController.SELECT_JOB, view.Jobs.SelectedItem);

					view.Jobs.SelectedItem = "Alpha";
					Assert.True(view.Calendar.Enabled);
					// Dates are cut to their day and made distinct because TwoRunDay holds two
					// runs; the calendar range runs from the first run day to the last.
					Assert.Equal(new[] { OneRunDay, TwoRunDay }, view.Calendar.BoldedDates.Select(d => d.Date).Distinct().OrderBy(d => d));
					Assert.Equal(OneRunDay, view.Calendar.MinDate.Date);
					Assert.Equal(TwoRunDay, view.Calendar.MaxDate.Date);

					view.Calendar.SetDate(TwoRunDay);
					Assert.True(view.Times.Visible);
					// Two runs on the chosen day bring up the time selector with one entry per
					// run, 9:00 and 18:00, sorted here so their list order does not matter.
					Assert.Equal(new object[] { TimeSpan.FromHours(9), TimeSpan.FromHours(18) }, view.TimeList.Items.Cast<object>().OrderBy(t => t));

					view.TimeList.SelectedItem = TimeSpan.FromHours(18);
					Assert.Equal(TwoRunDay.AddHours(18), view.SelectedRun);
					Assert.Equal("evening", view.Folders.SelectedNode.Text);
					Assert.True(Ui.Find(view.Select, "backupDetailsControl1").Visible);
					Assert.Equal(new[] { "e.txt", "f.txt" }, view.Details.ListView.Items.Cast<ListViewItem>().Select(i => i.Text));
					Assert.False(view.Controller.IsRestoreAllowed);

					// The main window enables Restore on SelectionsChanged.
					int changes = 0;
					view.Controller.SelectionsChanged += delegate { changes++; };
					// Checking a file must raise SelectionsChanged at least once, and the restore
					// it builds targets the 18:00 run and only e.txt.
					view.Details.ListView.Items[0].Checked = true;
					Assert.NotEqual(0, changes);
					Assert.True(view.Controller.IsRestoreAllowed);
					RestoreObject restore = (RestoreObject)view.Controller.GetRestoreObject();
					Assert.Equal(TwoRunDay.AddHours(18), restore.Catalogue.catalogueMetadata.JobRunTime);
					Assert.Equal((ulong)"evening".Length, restore.GetRestoreSize());
				}
			});
		}

		[Fact]
		public void OneRunDayHidesTimesAndReloadsDropAJobThatIsGone()
		{
			Ui.Run(() =>
			{
				using (View view = new View())
				{
					controller.CataloguesLoadKnown(int.MaxValue);
					Application.DoEvents();
					view.Jobs.SelectedItem = "Alpha";
					view.Calendar.SetDate(OneRunDay);
					Assert.False(view.Times.Visible);
					Assert.Equal(OneRunDay.AddHours(9), view.SelectedRun);
					Assert.Equal("single", view.Folders.SelectedNode.Text);

					// Alpha is no longer loaded: the prompt is selected and the backup's folders go.
					controller.ClearCatalogues();
					controller.LoadCataloguesFromFolder(backups.PathOf("betaonly"), int.MaxValue);
					Application.DoEvents();
					Assert.Equal(new object[] { SelectJobController.SELECT_JOB, "Beta" }, view.Jobs.Items.Cast<object>());
					Assert.Equal(SelectJobController.SELECT_JOB, view.Jobs.SelectedItem);
					Assert.False(view.Controller.BackupAvailable);
					Assert.Empty(view.Folders.Nodes);

					// No backups at all: only the placeholder, and the calendar is disabled.
					controller.ClearCatalogues();
					Application.DoEvents();
					Assert.Equal(1, view.Jobs.Items.Count);
					Assert.Equal("[No backups loaded]", view.Jobs.SelectedItem);
					Assert.False(view.Calendar.Enabled);
				}
			});
		}

		[Fact]
		public void SelectArgumentShowsThatBackupSelected()
		{
			Ui.Run(() =>
			{
				using (View view = new View())
				{
					// -keys: keeps only Alpha's runs keyed KM or KE, dropping Beta's KB;
					// -select:KE names the 18:00 run a3, the only run with that key.
					controller.Args = new[] { "-keys:KM,KE", "-select:KE" };
					controller.CataloguesLoadKnown(int.MaxValue);
					Application.DoEvents();

					// What ApplicationForm.SelectJobFromArgs does.
					CatalogueKey key = controller.RUIDP.JobToSelect_KeyValuePair.Key;
					// The job to select was stored by the load from the -select: argument; its
					// catalogue key is matched against the loaded metadata to get the job name and
					// run time that SelectJob needs.
					view.Controller.Reload();
					CatalogueMetadata toSelect = controller.RUIDP.Metadata.CacheMetadata.Values.Single(m => m.GetCatalogueKey() == key);
					view.Select.SelectJob(toSelect.JobName, toSelect.JobRunTime);

					Assert.Equal(new object[] { SelectJobController.SELECT_JOB, "Alpha" }, view.Jobs.Items.Cast<object>());
					Assert.Equal("Alpha", view.Jobs.SelectedItem);
					Assert.Equal(TwoRunDay, view.Calendar.SelectionStart.Date);
					Assert.Equal(TimeSpan.FromHours(18), view.TimeList.SelectedItem);
					Assert.Equal(TwoRunDay.AddHours(18), view.SelectedRun);
					Assert.Equal("evening", view.Folders.SelectedNode.Text);
				}
			});
		}
	}
}
