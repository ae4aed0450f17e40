/*
 * Checks how many backups each MainFormController load path adds, read back through
 * GetBackupLoadedString. The constructor files three backups under "catalogues", an older Alpha
 * run under "old" and a Gamma run in no catalogue folder, then points the two environment
 * variables at those folders. Known loads therefore count three, known-and-deleted four, and a
 * browsed root five.
 */
using System;
using System.Collections.Generic;
using WelmeVio.FileCatalogue;
using Xunit;

namespace ZalreRa.Tests
{
	public class LoadTests : IDisposable
	{
		private readonly TestBackups backups = new TestBackups();
		private readonly MainFormController controller = MainFormController.Instance;

		public LoadTests()
		{
			Dictionary<string, string> files = new Dictionary<string, string> { { "docs/a.txt", "a" } };
			backups.Add("backups/a1", "catalogues", "Alpha", new DateTime(2026, 12, 1, 9, 0, 0), "KA", files);
			backups.Add("backups/a2", "catalogues", "Alpha", new DateTime(2026, 12, 1, 18, 0, 0), "KA", files);
			backups.Add("backups/b1", "catalogues", "Beta", new DateTime(2026, 12, 2, 9, 0, 0), "KB", files);
			backups.Add("backups/a0", "old", "Alpha", new DateTime(2026, 11, 20, 9, 0, 0), "KA", files);
			// With no catalogue folder, Gamma is reached only by browsing to the backup root.
			backups.Add("elsewhere/c1", null, "Gamma", new DateTime(2026, 12, 4, 9, 0, 0), "KC", files);
			Environment.SetEnvironmentVariable("ZALRERA_CATALOGUES", backups.PathOf("catalogues"));
			Environment.SetEnvironmentVariable("ZALRERA_OLD_CATALOGUES", backups.PathOf("old"));
			controller.ClearCatalogues();
		}

		public void Dispose()
		{
			controller.ClearCatalogues();
			backups.Dispose();
		}

		[Fact]
		public void KnownBackupsLoad()
		{
			Ui.Run(() => controller.CataloguesLoadKnown(int.MaxValue));
			Assert.Equal("3 backups loaded", controller.GetBackupLoadedString());
		}

		[Fact]
		public void KnownAndDeletedBackupsReplaceWhatWasLoaded()
		{
			Ui.Run(() =>
			{
				controller.CataloguesLoadKnown(int.MaxValue);
				controller.CataloguesLoadKnownAndDeleted(int.MaxValue);
				// A second known-and-deleted load still counts four, so each load replaces the
				// loaded set instead of adding to it.
				controller.CataloguesLoadKnownAndDeleted(int.MaxValue);
			});
			Assert.Equal("4 backups loaded", controller.GetBackupLoadedString());
		}

		[Fact]
		public void ChosenFolderLoadsItsBackupsAndRecordsTheirLocation()
		{
			Ui.Run(() =>
			{
				controller.CataloguesLoadKnown(int.MaxValue);
				Ui.Poll(() => Ui.ChooseFolder(backups.Root));
				controller.CataloguesBrowseAndLoad(int.MaxValue);
			});

			// The known three, the deleted one and Gamma, each once, each at its backup's root.
			Assert.Equal("5 backups loaded", controller.GetBackupLoadedString());
			// The recorded location is each backup's own folder, not the browsed root.
			Assert.Equal(backups.PathOf("elsewhere/c1"), LocationOf("Gamma", new DateTime(2026, 12, 4, 9, 0, 0)));
			Assert.Equal(backups.PathOf("backups/a1"), LocationOf("Alpha", new DateTime(2026, 12, 1, 9, 0, 0)));
		}

		private string LocationOf(string job, DateTime runTime)
		{
			return ((IBackupDestinationWithDestinationPath)controller.GetAlternateLocationForCatalogueKey(new CatalogueKey(job, runTime))).DestinationPath;
		}

		[Fact]
		public void TapeDrivesAddNothingWhenNoneIsFound()
		{
			Ui.Run(() =>
			{
				controller.CataloguesLoadKnown(int.MaxValue);
				// With no drive found, the count stays at the known three.
				controller.LoadCataloguesFromTapeDrives();
			});
			Assert.Equal("3 backups loaded", controller.GetBackupLoadedString());
		}

		[Fact]
		public void ExecutionKeysKeepOnlyMatchingBackups()
		{
			// Of KB and KC only Beta's KB is in a known folder, so one backup loads.
			controller.Args = new[] { "-keys:KB,KC" };
			Ui.Run(() => controller.CataloguesLoadKnown(int.MaxValue));
			Assert.Equal("1 backup loaded", controller.GetBackupLoadedString());
		}
	}
}
