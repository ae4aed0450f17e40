/*
 * Searches the two loaded catalogues through RUIDP and checks the result list, version counting,
 * inclusive criteria, resumable paging and restores built from checked results. Alpha holds three
 * files and Beta two, both with docs/report.txt but different content, and the constructor loads
 * them once for each test. Search runs PopulateSearchResults, then
 * PopulateSearchResultsListWithFileInfo; the paging test calls only the first, with a small
 * MaxResults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelmeVio.Restore.RestoreDestination;
using Xunit;
using ZalreRa.Controls;
using ZalreRa.Controls.SearchAll;
using ZalreRa.RestoreObjects;

namespace ZalreRa.Tests
{
	public class SearchTests : IDisposable
	{
		private static readonly DateTime AlphaRun = new DateTime(2026, 12, 1, 9, 0, 0);
		private static readonly DateTime BetaRun = new DateTime(2026, 12, 2, 9, 0, 0);
		private readonly TestBackups backups = new TestBackups();
		private readonly MainFormController controller = MainFormController.Instance;

		public SearchTests()
		{
			// Files are dated an hour before their run; sizes: report 12/14, big 20, notes 5, small 3.
			backups.Add("backups/a1", "catalogues", "Alpha", AlphaRun, "KA", new Dictionary<string, string>
			{
				{ "docs/report.txt", "alpha report" }, { "docs/big.txt", "01234567890123456789" }, { "docs/notes.md", "notes" },
			});
			backups.Add("backups/b1", "catalogues", "Beta", BetaRun, "KB", new Dictionary<string, string>
			{
				{ "docs/report.txt", "beta report v2" }, { "docs/small.txt", "abc" },
			});
			Environment.SetEnvironmentVariable("ZALRERA_CATALOGUES", backups.PathOf("catalogues"));
			Environment.SetEnvironmentVariable("ZALRERA_OLD_CATALOGUES", backups.PathOf("old"));
			controller.ClearCatalogues();
			Ui.Run(() => controller.CataloguesLoadKnown(int.MaxValue));
		}

		public void Dispose()
		{
			controller.ClearCatalogues();
			backups.Dispose();
		}

		private SearchResults Search(SearchCriteria criteria, int maxResults = int.MaxValue)
		{
			// maxResults defaults to int.MaxValue so one call searches every catalogue; the second
			// call fills file details such as size.
			SearchResults results = new SearchResults(criteria, maxResults);
			controller.RUIDP.PopulateSearchResults(results);
			controller.RUIDP.PopulateSearchResultsListWithFileInfo(results);
			return results;
		}

		private static string Names(SearchResults results)
		{
			return string.Join(",", results.ResultList.Select(r => r.FileName).OrderBy(n => n));
		}

		private SearchResult Result(SearchResults results, string relative)
		{
			// Single holds because results are one per original path, with other backups' copies
			// folded in as versions.
			return results.ResultList.Single(r => r.FilePath == backups.Original(relative));
		}

		[Fact]
		public void WildcardSearchFindsFilesOfAllBackupsAndCountsEachVersion()
		{
			SearchResults results = Search(new SearchCriteria("*.txt"));

			// notes.md does not match *.txt; the four versions are report.txt in both backups,
			// big.txt and small.txt.
			Assert.Equal("big.txt,report.txt,small.txt", Names(results));
			Assert.True(results.EndOfCatalogRepositoryReached);
			Assert.Equal(2, results.CatalogsSearched);
			Assert.Equal(4, results.VersionsFound);
			SearchResult report = Result(results, "docs/report.txt");
			// OtherVersionsCount counts every version, the shown one included: 2 for report.txt, 1
			// for small.txt.
			Assert.Equal(2, report.OtherVersionsCount);
			// The result shows the newest backup; its versions are listed newest first.
			Assert.Equal("Beta", report.BackupJobName);
			Assert.Equal(new[] { "Beta", "Alpha" }, report.Versions.Select(v => v.BackupJobName));
			// 14 is the length of Beta's content "beta report v2"; Alpha's is 12.
			Assert.Equal(14ul, report.FileInformation.Size);
			Assert.Equal(1, Result(results, "docs/small.txt").OtherVersionsCount);

			SearchResultListViewItem version = new SearchResultListViewItem(report.Versions[1]);
			// The version row for index 1 (Alpha) adds " (1)" before the extension and shows "->"
			// where the main row shows its count of 2.
			Assert.Equal("report (1).txt", version.Text);
			Assert.Equal("->", version.SubItems[1].Text);
			Assert.Equal("2", new SearchResultListViewItem(report).SubItems[1].Text);
		}

		[Fact]
		public void DateSizeAndJobCriteriaAreInclusiveAndMinusOneMeansNoBound()
		{
			DateTime alphaFileTime = AlphaRun.AddHours(-1);
			// Equal bounds at Alpha's file time still match, so date bounds are inclusive; one
			// tick less, or Beta's file time plus one tick, excludes everything.
			SearchCriteria date = new SearchCriteria { AreDateCriteria = true, MinDate = alphaFileTime, MaxDate = alphaFileTime };
			SearchResults onAlphaDate = Search(date);
			Assert.Equal("big.txt,notes.md,report.txt", Names(onAlphaDate));
			Assert.Equal(1, Result(onAlphaDate, "docs/report.txt").OtherVersionsCount);
			date.MaxDate = alphaFileTime.AddTicks(-1);
			Assert.Empty(Search(date).ResultList);
			date.MinDate = BetaRun.AddHours(-1).AddTicks(1);
			date.MaxDate = DateTime.MaxValue;
			Assert.Empty(Search(date).ResultList);

			// 12 to 14 takes both report.txt versions, sizes 12 and 14; raising the minimum to 13
			// leaves only Beta's.
			SearchCriteria size = new SearchCriteria { AreSizeCriteria = true, MinSize = 12, MaxSize = 14 };
			SearchResults sized = Search(size);
			Assert.Equal("report.txt", Names(sized));
			Assert.Equal(2, sized.VersionsFound);
			size.MinSize = 13;
			Assert.Equal(new[] { "Beta" }, Search(size).ResultList.Single().Versions.Select(v => v.BackupJobName));
			// -1 lifts a bound: up to 5 gives notes.md (5) and small.txt (3), from 14 gives
			// big.txt (20) and Beta's report.txt (14).
			size.MinSize = -1;
			size.MaxSize = 5;
			Assert.Equal("notes.md,small.txt", Names(Search(size)));
			size.MinSize = 14;
			size.MaxSize = -1;
			Assert.Equal("big.txt,report.txt", Names(Search(size)));
			size.AreSizeCriteria = false;
			size.MaxSize = 0;
			Assert.Equal(4, Search(size).ResultList.Count);

			SearchCriteria job = new SearchCriteria { AreJobCriteria = true, JobNames = new List<string> { "Beta" } };
			SearchResults beta = Search(job);
			Assert.Equal("report.txt,small.txt", Names(beta));
			// Only Beta's catalogue is searched, and the lowercase name finds nothing, so job
			// names match case-sensitively.
			Assert.Equal(1, beta.CatalogsSearched);
			job.JobNames = new List<string> { "beta" };
			Assert.Empty(Search(job).ResultList);
			job.AreJobCriteria = false;
			Assert.Equal(4, Search(job).ResultList.Count);
		}

		[Fact]
		public void SizeControlKeepsTheMinimumWhenBetweenIsChosen()
		{
			decimal min = 0, max = 0;
			Ui.Run(() =>
			{
				using (FileSizeMinMaxControl sizes = new FileSizeMinMaxControl())
				{
					ComboBox option = (ComboBox)Ui.Find(sizes, "cbx_Option");
					option.SelectedIndex = 1;
					((NumericUpDown)Ui.Find(sizes, "nud_minimumSize")).Value = 3;
					// A value of 3 in the minimum box comes back as 3 * 1024 = 3072 for both
					// bounds once the third option is chosen.
					option.SelectedIndex = 2;
					min = sizes.MinFileSize;
					max = sizes.MaxFileSize;
				}
			});
			Assert.Equal(3 * 1024, min);
			Assert.Equal(3 * 1024, max);
		}

		[Fact]
		public void StoppedSearchResumesFromLastCatalogueAndFile()
		{
			SearchResults full = Search(new SearchCriteria());
			SearchResults results = new SearchResults(new SearchCriteria(), 1);
			controller.RUIDP.PopulateSearchResults(results);

			Assert.True(results.StopSearch);
			Assert.False(results.EndOfCatalogRepositoryReached);
			Assert.False(results.EndOfCatalogReached);
			// The first result is Beta's report.txt, the first file of catalogue 0, so the search
			// stops at file index 1 with no catalogue finished.
			Assert.Equal(0u, results.LastCatalogIndex);
			Assert.Equal(1u, results.LastFileIndex);
			Assert.Equal(0, results.CatalogsSearched);

			// One more file each call: every call picks up where the last one stopped (Beta's two
			// files, then Alpha's report.txt, a version only, big.txt and notes.md).
			List<string> stops = new List<string>();
			while (!results.EndOfCatalogRepositoryReached && stops.Count < 10)
			{
				// Each round allows exactly one more result; the ten-round cap keeps a search that
				// never ends from looping forever.
				results.MaxResults = results.ResultList.Count + 1;
				controller.RUIDP.PopulateSearchResults(results);
				stops.Add(results.LastCatalogIndex + "/" + results.LastFileIndex);
			}
			// Beta's small.txt ends catalogue 0 at file 2; Alpha's report.txt adds only a version,
			// so that call goes on to big.txt and stops at 1/2; notes.md gives 1/3 and the end of
			// the repository gives 2/0.
			Assert.Equal("0/2 1/2 1/3 2/0", string.Join(" ", stops));
			// Paged results match the one-shot search in paths, order and version count.
			Assert.Equal(full.ResultList.Select(r => r.FilePath), results.ResultList.Select(r => r.FilePath));
			Assert.Equal(full.VersionsFound, results.VersionsFound);
			Assert.Equal(2, results.CatalogsSearched);
		}

		[Fact]
		public void CheckedResultsRestoreThroughTheSearchProvider()
		{
			SearchResults results = Search(new SearchCriteria("*.txt"));
			SearchRestoreObjectProvider provider = new SearchRestoreObjectProvider();
			Assert.False(provider.IsRestoreAllowed);
			provider.SetCheckedResults(new[] { Result(results, "docs/report.txt"), Result(results, "docs/big.txt") });
			Assert.True(provider.IsRestoreAllowed);

			string folder = backups.PathOf("restored");
			Ui.Run(() =>
			{
				IRestoreObject restore = provider.GetRestoreObject();
				restore.AlternateDestination = new FolderRestoreDestination(folder);
				restore.Restore();
			});

			// The newest version of report.txt (Beta's) and Alpha's big.txt, under their own names.
			Assert.Equal("beta report v2", File.ReadAllText(Restored(folder, "docs/report.txt")));
			Assert.Equal("01234567890123456789", File.ReadAllText(Restored(folder, "docs/big.txt")));
			// small.txt was not checked, so nothing is written at its path.
			Assert.False(File.Exists(Restored(folder, "docs/small.txt")));
		}

		[Fact]
		public void TwoVersionsOfOneFileRestoreSideBySide()
		{
			SearchResult report = Result(Search(new SearchCriteria("report.txt")), "docs/report.txt");
			VersionsSearchRestoreObjectProvider provider = new VersionsSearchRestoreObjectProvider();
			// Both versions are checked; they land as report (0).txt for Beta and report (1).txt
			// for Alpha, and no file keeps the plain name.
			provider.SetCheckedVersions(report.Versions);

			string folder = backups.PathOf("versions");
			Ui.Run(() =>
			{
				IRestoreObject restore = provider.GetRestoreObject();
				restore.AlternateDestination = new FolderRestoreDestination(folder);
				restore.Restore();
			});

			Assert.Equal("beta report v2", File.ReadAllText(Restored(folder, "docs/report (0).txt")));
			Assert.Equal("alpha report", File.ReadAllText(Restored(folder, "docs/report (1).txt")));
			Assert.False(File.Exists(Restored(folder, "docs/report.txt")));
		}

		private string Restored(string folder, string relative)
		{
			// Returns the path FolderRestoreDestination assigns to the original file, not its
			// content, so callers read or test the file themselves.
			return new FolderRestoreDestination(folder).GetRestorePath(WelmeVio.Traverser.Path.FromString(backups.Original(relative)));
		}
	}
}
