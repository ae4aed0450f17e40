/*
 * Tests the restore program's startup and its handling of unhandled exceptions by driving real
 * forms. The constructor writes two backups into a temporary catalogue folder and points
 * environment variables at the catalogue, settings and log paths. Each test runs its UI code
 * through Ui.Run and registers a Ui.Poll callback before the blocking call. The callback returns
 * false to keep waiting and true once it has closed the window it was waiting for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelmeVio.BackupAssist;
using WelmeVio.BackupAssist.Diagnostics.UI;
using WelmeVio.Windows.Forms.Popups;
using Xunit;
using ZalreRa.Settings;

namespace ZalreRa.Tests
{
	public class StartTests : IDisposable
	{
		private readonly TestBackups backups = new TestBackups();

		public StartTests()
		{
			Dictionary<string, string> files = new Dictionary<string, string> { { "a.txt", "a" } };
			backups.Add("backups/a1", "catalogues", "Alpha", new DateTime(2026, 12, 1, 9, 0, 0), "KA", files);
			backups.Add("backups/b1", "catalogues", "Beta", new DateTime(2026, 12, 2, 9, 0, 0), "KB", files);
			// The log assertion later reads the file named in ZALRERA_LOG.
			Environment.SetEnvironmentVariable("ZALRERA_CATALOGUES", backups.PathOf("catalogues"));
			Environment.SetEnvironmentVariable("ZALRERA_SETTINGS_DIR", backups.PathOf("settings"));
			Environment.SetEnvironmentVariable("ZALRERA_LOG", backups.PathOf("restore.log"));
		}

		public void Dispose()
		{
			// The closed main window is no owner for later dialogs.
			MainFormController.Instance.Owner = null;
			backups.Dispose();
		}

		[Fact]
		public void StartShowsWelcomeScreenThenMainWindowWithTheKnownBackups()
		{
			bool welcomeShown = false;
			string label = null;
			Ui.Run(() =>
			{
				// Clearing earlier catalogues leaves only Alpha and Beta, so the expected text is
				// "2 backups loaded".
				MainFormController.Instance.ClearCatalogues();
				RestoreUISettings.Instance.ShowSplashScreen = true;
				// The callback captures this variable and sees it as null until GetMainForm has
				// returned.
				Form main = null;
				Ui.Poll(() =>
				{
					WelcomeScreenForm welcome = Ui.OpenForm<WelcomeScreenForm>();
					if (welcome != null)
					{
						welcomeShown = true;
						((CheckBox)Ui.Find(welcome, "cbx_neverShow")).Checked = true;
						((Button)Ui.Find(welcome, "btn_Close")).PerformClick();
						// Returning false keeps polling after the welcome screen closes, so the
						// main window can still be checked.
						return false;
					}
					if (main == null) return false;
					label = Ui.Find(main, "messageLabel").Text;
					// The load has ended once its progress window is gone too; a close under that
					// modal window can be lost.
					if (label != "2 backups loaded" || Application.OpenForms.OfType<ProgressPopup>().Any())
						return false;
					main.Close();
					return true;
				});
				main = Program.GetMainForm();
				// Application.Run blocks until the main window closes, so the poll callback has to
				// be registered before it.
				Application.Run(main);
			});

			Assert.True(welcomeShown);
			Assert.Equal("2 backups loaded", label);
			// The choice was saved: settings loaded anew no longer show the welcome screen.
			RestoreUISettings reloaded = (RestoreUISettings)Activator.CreateInstance(typeof(RestoreUISettings), true);
			Assert.False(reloaded.ShowSplashScreen);
		}

		private class TestProgram : Program
		{
			public TestProgram() : base(new string[0])
			{
			}

			public void Handle(Exception e)
			{
				HandleException(ExceptionCatchMethod.ThreadException, e.GetType().Name, e);
			}
		}

		[Fact]
		public void UnhandledExceptionsAreLoggedAndOnlyUnknownOnesShowThePopup()
		{
			List<string> popups = new List<string>();
			Ui.Run(() =>
			{
				TestProgram program = new TestProgram();
				Ui.Poll(() =>
				{
					ExceptionPopup popup = Ui.OpenForm<ExceptionPopup>();
					if (popup == null) return false;
					popups.Add(popup.Text);
					popup.Close();
					return true;
				});
				program.Handle(new InvalidOperationException("Something broke"));
				// Both exceptions must reach the log, yet Assert.Single allows only one popup
				// between them.
				program.Handle(new InvalidOperationException("Error creating window handle."));
			});

			Assert.Single(popups);
			string log = File.ReadAllText(backups.PathOf("restore.log"));
			Assert.Contains("Something broke", log);
			Assert.Contains("Error creating window handle.", log);
		}
	}
}
