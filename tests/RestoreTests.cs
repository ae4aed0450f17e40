/*
 * Runs real restores of generated backups and checks the files written, each job's outcome, how
 * failed checks are answered, and the report. Every test writes its own backups with Backup, loads
 * them with LoadKnown, and builds each restore with Job from the loaded catalogue metadata.
 * Handlers on checkFailed stand in for the user, setting a response and, for Retry, a new location
 * or password. Gather collects report items straight from the restore, while RunConfirmed goes
 * through ConfirmationController and waits for its RestoreCompleted event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WelmeVio.BA.BackupSelections;
using WelmeVio.BA.Images;
using WelmeVio.FileCatalogue;
using WelmeVio.Replicator.TreeReplicator;
using WelmeVio.Restore;
using WelmeVio.Restore.RestoreDestination;
using Xunit;
using ZalreRa.Confirmation;
using ZalreRa.Reporting;
using ZalreRa.Reporting.Controls;
using ZalreRa.RestoreObjects;
using ZalreRa.RestoreObjects.Checks;
using ZalreRa.Sources;
using ZalreRa.Sources.Controls;
using TraverserPath = WelmeVio.Traverser.Path;

namespace ZalreRa.Tests
{
	public class RestoreTests : IDisposable
	{
		/// <summary>
		/// Every backup runs on this day, offset by an hour per job, which also fixes the day and
		/// time in the skip message.
		/// </summary>
		private static readonly DateTime Run = new DateTime(2026, 12, 1, 9, 0, 0);
		private readonly TestBackups backups = new TestBackups();
		private readonly MainFormController controller = MainFormController.Instance;

		public RestoreTests()
		{
			Environment.SetEnvironmentVariable("ZALRERA_CATALOGUES", backups.PathOf("catalogues"));
			Environment.SetEnvironmentVariable("ZALRERA_OLD_CATALOGUES", backups.PathOf("old"));
			controller.ClearCatalogues();
		}

		public void Dispose()
		{
			controller.ClearCatalogues();
			backups.Dispose();
		}

		/// <summary>Adds a backup of job with one file per name, holding the text "name of job".</summary>
		private string Backup(string job, int hour, string password, params string[] files)
		{
			// Each job gets its own backup folder and the key "K" plus its name; the returned root
			// path is what report categories name, as in "Restore of " plus root.
			return backups.Add("backups/" + job, "catalogues", job, Run.AddHours(hour), "K" + job,
				files.ToDictionary(f => f, f => f + " of " + job), password);
		}

		private void LoadKnown()
		{
			Ui.Run(() => controller.CataloguesLoadKnown(int.MaxValue));
		}

		/// <summary>A restore of the selected files of the loaded backup of job, as the browse view builds it.</summary>
		private RestoreObject Job(string job, params string[] selected)
		{
			// Takes the first cached catalogue of the job; each test writes one backup per job, so
			// it is that backup.
			CatalogueID id = controller.RUIDP.Metadata.CacheMetadata.First(m => m.Value.JobName == job).Key;
			FileCatalogueTraverser traverser = new FileCatalogueTraverser(id.Name, id.Directory, MainFormController.PasswordPrompterInstance);
			FileSelections selections = new FileSelections();
			// Paths are set in their original form; selecting a folder such as "docs" restores its
			// whole subtree, down to docs/sub/b.txt.
			foreach (string file in selected)
				selections.Set(TraverserPath.FromString(backups.Original(file)), true);
			return new RestoreObject(new RestoreSelections(traverser, selections), MainFormController.PasswordPrompterInstance);
		}

		private static ReportSettings Gather(IRestoreObject restore)
		{
			// Subscribe before Restore is called: items raised earlier are not caught, and the
			// report fills while the restore runs.
			ReportSettings report = new ReportSettings(restore.JobName, DateTime.Now);
			restore.reportItem += (sender, e) => report.Add(e);
			return report;
		}

		private static List<string> Lines(ReportSettings report, string category)
		{
			return report.GetOrAddSection(category).ReportEventArgs.Cast<ReportEventArgs>().Select(e => e.String1).ToList();
		}

		/// <summary>The content restored below folder for the original file, or null.</summary>
		private string Restored(string folder, string file)
		{
			// The original path is rebuilt under folder with colons dropped and leading separators
			// trimmed, so a path like C:\data\a.txt ends at folder\C\data\a.txt.
			string path = Path.Combine(folder, backups.Original(file).Replace(":", "").TrimStart('/', '\\'));
			return File.Exists(path) ? File.ReadAllText(path) : null;
		}

		/// <summary>Runs the restore as the confirmation dialog does and returns its report.</summary>
		private static ReportSettings RunConfirmed(IRestoreObject job)
		{
			ConfirmationController confirmation = new ConfirmationController(job);
			ManualResetEvent done = new ManualResetEvent(false);
			// The completion handler is attached before StartRestore so a fast restore cannot
			// finish unseen; the 30-second wait fails the test rather than hanging it.
			confirmation.RestoreCompleted += delegate { done.Set(); };
			Ui.Run(() =>
			{
				confirmation.StartRestore();
				Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "restore did not complete");
			});
			return confirmation.Report;
		}

		[Fact]
		public void SelectedFilesAreRestoredToAnotherFolderAndReported()
		{
			string root = Backup("Alpha", 0, null, "docs/a.txt", "docs/sub/b.txt", "other/c.txt");
			LoadKnown();
			RestoreObject job = Job("Alpha", "docs");
			string folder = backups.PathOf("out");
			job.AlternateDestination = new FolderRestoreDestination(folder);
			ReportSettings report = RunConfirmed(job);

			Assert.Equal("docs/a.txt of Alpha", Restored(folder, "docs/a.txt"));
			Assert.Equal("docs/sub/b.txt of Alpha", Restored(folder, "docs/sub/b.txt"));
			// other/c.txt lies outside the selected docs folder, leaving two restored files.
			Assert.Null(Restored(folder, "other/c.txt"));
			Assert.Equal(TaskOutcome.Completed, job.Result);

			Assert.Equal("Alpha", report.JobName);
			Assert.Equal(ResultImagesType.Good, report.Result.ResultType);
			string category = "Restore of " + root;
			Assert.Contains(category, report.SectionSettings.Select(s => s.Category));
			List<string> lines = Lines(report, category);
			Assert.Contains("Backup location connection", lines);
			Assert.Contains("Catalogue detection", lines);
			Assert.Contains("Starting restore", lines);
			Assert.Contains("2 files restored", lines);
			Assert.Equal("Restore completed", lines.Last());
		}

		[Fact]
		public void FilesMissingFromTheBackupAreErrorsAndOnlyTheFirstTenAreListed()
		{
			string root = Backup("Holes", 0, null, Enumerable.Range(1, 12).Select(i => "docs/f" + i + ".txt").ToArray());
			// Deleting the data folder keeps the catalogue listing twelve files whose content can
			// no longer be read.
			Directory.Delete(Path.Combine(root, "data"), true);
			LoadKnown();
			RestoreObject job = Job("Holes", "docs");
			job.AlternateDestination = new FolderRestoreDestination(backups.PathOf("out"));

			List<ReportEventArgs> errors = RunConfirmed(job).GetOrAddSection(ReportCategoryType.ErrorsWarnings).ReportEventArgs.Cast<ReportEventArgs>().ToList();

			// Twelve missing files give ten itemised errors plus one summary line for the other 12
			// - 10 = 2, eleven entries in all.
			Assert.Equal(11, errors.Count);
			Assert.All(errors.Take(10), e => Assert.Contains(backups.Original("docs/f"), e.String2));
			Assert.Equal("2 additional errors", errors.Last().String2);
		}

		[Fact]
		public void MissingBackupLocationIsAskedForThenRetryRestoresAndSkipCancels()
		{
			string root = Backup("Moved", 0, null, "docs/a.txt");
			LoadKnown();
			string moved = backups.PathOf("elsewhere/moved");
			Directory.CreateDirectory(backups.PathOf("elsewhere"));
			// Moved after loading, so the catalogue still points at the old root and the location
			// check fails.
			Directory.Move(root, moved);

			RestoreObject retry = Job("Moved", "docs");
			retry.AlternateDestination = new FolderRestoreDestination(backups.PathOf("out1"));
			Gather(retry);
			List<CheckType> problems = new List<CheckType>();
			retry.checkFailed += (sender, args) =>
			{
				problems.Add(args.Problem);
				// Answering Retry with the new location lets the second check pass, so exactly one
				// problem is recorded and the file is restored.
				args.Info.Location = SourceHelper.GetDestinationFromPath(moved, args.Info.Catalogue.BackupDestination);
				args.Response = ResponseType.Retry;
			};
			retry.Restore();
			Assert.Equal(new[] { CheckType.BackupLocationConnection }, problems.ToArray());
			Assert.Equal("docs/a.txt of Moved", Restored(backups.PathOf("out1"), "docs/a.txt"));
			Assert.Equal(TaskOutcome.Completed, retry.Result);

			RestoreObject skip = Job("Moved", "docs");
			skip.AlternateDestination = new FolderRestoreDestination(backups.PathOf("out2"));
			ReportSettings report = Gather(skip);
			// Skip ends this job Cancelled before any file is written, and only the skip message
			// reaches the errors section.
			skip.checkFailed += (sender, args) => args.Response = ResponseType.Skip;
			skip.Restore();
			Assert.Equal(TaskOutcome.Cancelled, skip.Result);
			Assert.Null(Restored(backups.PathOf("out2"), "docs/a.txt"));
			string skipped = "The backup for Moved - " + Run.ToString("ddd HH:mm") + " was not found and the user elected to skip this restore";
			Assert.Equal(new[] { skipped }, Lines(report, ReportCategoryType.ErrorsWarnings));
		}

		[Fact]
		public void MissingBackupDialogRetriesOnlyWithAValidPathAndAnswersSkipOrAbort()
		{
			Backup("Gone", 0, null, "docs/a.txt");
			LoadKnown();
			// Only the catalogue is needed to fill the dialog; this restore is never run.
			FileCatalogue catalogue = Job("Gone", "docs").Catalogue;
			List<ResponseType> answers = new List<ResponseType>();
			bool refusedEmptyPath = false;
			string retryPath = null;

			Ui.Run(() =>
			{
				foreach (string button in new[] { "Retry", "Skip", "Abort restore" })
				{
					using (PleaseInsertHardDiskForm form = new PleaseInsertHardDiskForm())
					{
						form.SetSourceInfo(new SourceInfo(catalogue));
						int step = 0;
						// Each tick closes any message box the dialog opened, returns false while
						// the dialog is hidden, and otherwise fills the path and clicks this
						// round's button.
						Ui.Poll(() =>
						{
							Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible && f.GetType().Name.Contains("MessageBox"));
							if (message != null)
							{
								// The dialog still being visible when the message appears shows
								// the empty path was refused without closing it.
								refusedEmptyPath = form.Visible;
								message.Close();
								return false;
							}
							if (!form.Visible)
								return false;
							Control pathBox = Ui.Find(form, "pathTextBoxWithBrowse");
							// Retry first tries an empty path, then a valid one, so it takes two
							// clicks while Skip and Abort take one.
							if (button == "Retry" && step == 0)
								pathBox.Text = "";
							else if (button == "Retry")
								pathBox.Text = backups.PathOf("found");
							step++;
							// Clicked after this tick, so a message box it opens can be answered by the next.
							form.BeginInvoke(new MethodInvoker(((Button)Descendants(form).First(c => c is Button && c.Text.Replace("&", "") == button)).PerformClick));
							return button != "Retry" || step > 1;
						});
						form.ShowDialog();
						answers.Add(form.ResultResponse);
						if (button == "Retry")
							retryPath = ((WelmeVio.FileCatalogue.IBackupDestinationWithDestinationPath)form.GetSourceInfo(null).Location).DestinationPath;
					}
				}
			});

			Assert.True(refusedEmptyPath);
			Assert.Equal(new[] { ResponseType.Retry, ResponseType.Skip, ResponseType.Abort }, answers.ToArray());
			Assert.StartsWith(backups.PathOf("found"), retryPath);
		}

		[Fact]
		public void WrongPasswordIsAskedAgainThenRightOneRestoresAndAbortStopsTheRest()
		{
			Backup("Locked", 0, "secret", "docs/a.txt");
			Backup("Open", 1, null, "docs/b.txt");
			LoadKnown();

			RestoreObject locked = Job("Locked", "docs");
			locked.AlternateDestination = new FolderRestoreDestination(backups.PathOf("out1"));
			// The prompter's stored password (none) fails first, then "wrong", then "secret" restores.
			Queue<string> answers = new Queue<string>(new[] { "wrong", "secret" });
			Gather(locked);
			List<CheckType> problems = new List<CheckType>();
			locked.checkFailed += (sender, args) =>
			{
				problems.Add(args.Problem);
				// Each failed check takes the next queued answer and retries.
				args.Info.Password = answers.Dequeue();
				args.Response = ResponseType.Retry;
			};
			locked.Restore();
			Assert.Equal(new[] { CheckType.PasswordRequired, CheckType.PasswordRequired }, problems.ToArray());
			Assert.Equal("docs/a.txt of Locked", Restored(backups.PathOf("out1"), "docs/a.txt"));

			RestoreObject lockedAgain = Job("Locked", "docs");
			RestoreObjects.RestoreObjects both = new RestoreObjects.RestoreObjects();
			both.AddRestoreObject(lockedAgain);
			// Both jobs share one RestoreObjects; answering Abort at Locked's password check
			// cancels it and Open never restores, so out2 gets neither file.
			both.AddRestoreObject(Job("Open", "docs"));
			both.AlternateDestination = new FolderRestoreDestination(backups.PathOf("out2"));
			ReportSettings report = Gather(both);
			both.checkFailed += (sender, args) => args.Response = ResponseType.Abort;
			both.Restore();
			Assert.Equal(TaskOutcome.Cancelled, lockedAgain.Result);
			Assert.Null(Restored(backups.PathOf("out2"), "docs/a.txt"));
			Assert.Null(Restored(backups.PathOf("out2"), "docs/b.txt"));
			Assert.Contains(Lines(report, ReportCategoryType.ErrorsWarnings), line => line.StartsWith("Password was incorrect.  User chose to Abort restore from Locked"));
		}

		[Fact]
		public void JobsRunInOrderKeepTheWorseOutcomeAndTheReportFollowsTheirCategories()
		{
			string gone = Backup("Gone", 0, null, "docs/a.txt");
			string here = Backup("Here", 1, null, "docs/b.txt");
			LoadKnown();
			// Gone's backup is deleted after loading so its check fails; Skip lets Here still run.
			Directory.Delete(gone, true);

			RestoreObject first = Job("Gone", "docs");
			RestoreObject second = Job("Here", "docs");
			RestoreObjects.RestoreObjects both = new RestoreObjects.RestoreObjects();
			both.AddRestoreObject(first);
			both.AddRestoreObject(second);
			string folder = backups.PathOf("out");
			both.AlternateDestination = new FolderRestoreDestination(folder);
			ReportSettings report = Gather(both);
			List<object> senders = new List<object>();
			// Senders are kept in first-seen order, which shows the jobs report in the order they
			// were added.
			both.reportItem += (sender, e) => { if (!senders.Contains(sender)) senders.Add(sender); };
			both.checkFailed += (sender, args) => args.Response = ResponseType.Skip;

			both.Restore();

			Assert.Equal(new object[] { first, second }, senders);
			// One skipped job and one completed job give Cancelled, the worse of the two.
			Assert.Equal(TaskOutcome.Cancelled, both.Result);
			Assert.Equal("docs/b.txt of Here", Restored(folder, "docs/b.txt"));
			// The errors section is created when Gone's problem is reported, so it sits between
			// the two restore sections.
			string[] categories = { "Restore of " + gone, ReportCategoryType.ErrorsWarnings, "Restore of " + here };
			Assert.Equal(categories, report.SectionSettings.Select(s => s.Category));
			// Every error line also appears in Gone's own section: their intersection equals the
			// errors list.
			Assert.Equal(Lines(report, ReportCategoryType.ErrorsWarnings), Lines(report, categories[0]).Intersect(Lines(report, categories[1])));
			Assert.Equal(ResultImagesType.Good, report.GetOrAddSection(categories[2]).Result.ResultType);

			List<string> shown = null;
			Ui.Run(() =>
			{
				using (ReportForm form = new ReportForm(report))
					shown = Descendants(form).OfType<ReportSection>().Select(s => s.Category).ToList();
			});
			// The report form shows a Process section first and the two restore sections, but no
			// separate errors section.
			Assert.Equal(new[] { ReportCategoryType.Process, categories[0], categories[2] }, shown);
		}

		[Fact]
		public void AbortStopsTheRunningJobAndAnExceptionThatEndsARestoreReachesTheCaller()
		{
			Backup("Many", 0, null, "docs/a.txt", "docs/b.txt", "docs/c.txt");
			string gone = Backup("Gone", 1, null, "docs/d.txt");
			LoadKnown();
			Directory.Delete(gone, true);

			RestoreObject running = Job("Many", "docs");
			RestoreObjects.RestoreObjects all = new RestoreObjects.RestoreObjects();
			all.AddRestoreObject(running);
			string folder = backups.PathOf("out");
			all.AlternateDestination = new FolderRestoreDestination(folder);
			// Aborting from the first fileRestored event stops the job after one of its three
			// files.
			all.fileRestored += (path, size) => all.Abort();
			all.Restore();
			Assert.Equal(1, new[] { "docs/a.txt", "docs/b.txt", "docs/c.txt" }.Count(f => Restored(folder, f) != null));
			Assert.Equal(TaskOutcome.Cancelled, running.Result);

			// No handler answers the failed check, which ends the restore with an exception.
			RestoreObject unanswered = Job("Gone", "docs");
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			unanswered.runWorkerCompleted += (sender, e) =>
			{
				// RunWorkerCompletedEventArgs.Error carries the exception that ended the
				// background work; other argument types leave error null and fail the type check.
				System.ComponentModel.RunWorkerCompletedEventArgs completed = e as System.ComponentModel.RunWorkerCompletedEventArgs;
				error = completed == null ? null : completed.Error;
				done.Set();
			};
			unanswered.RestoreAsync();
			Assert.True(done.WaitOne(TimeSpan.FromSeconds(30)), "restore did not complete");
			Assert.IsType<ApplicationException>(error);
		}

		private static IEnumerable<Control> Descendants(Control parent)
		{
			// Yields every control below parent depth-first, each before its own children.
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control below in Descendants(child))
					yield return below;
			}
		}
	}
}
