/*
 * Searches every loaded backup. A search turns the inputs into SearchCriteria, wraps them in a
 * SearchResults capped at ResultsPerSearch, and lets the controller's RUIDP fill it. FillResults
 * and ShowVersions then rebuild the two list views and carry checks over from the previous
 * contents. After every list change, UpdateProviders passes the checked files and checked versions
 * to the two restore object providers, so the providers always mirror the lists. updatingLists
 * keeps the list handlers from reacting while code changes the lists. A repositoryUpdated event
 * refreshes the job list and drops the results; when it comes from another thread before a window
 * handle exists, that work waits for OnHandleCreated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;
using WelmeVio.Windows.Forms.Components;
using ZalreRa.Data;

namespace ZalreRa.Controls.SearchAll
{
    /// <summary>
    /// The view that searches all loaded backups: a file name wildcard, the backup jobs to search,
    /// optional date and size bounds, a list of the files found and, for the selected file, the
    /// list of its versions. Checked files are restored by SearchProvider (Search mode), checked
    /// versions by VersionsSearchProvider (VersionsSearch mode). Checking in one list clears the
    /// other list's checks and, while the main window shows this view (RestoreMode is Search or
    /// VersionsSearch), switches MainFormController.RestoreMode to that list's mode.
    /// </summary>
    public class SearchAllControl : UserControl
    {
        /// <summary>
        /// Files listed per search; Find more goes on for as many again.
        /// </summary>
        public const int ResultsPerSearch = 500;

        [TargetedLocalizedSetting("fileNameLabel", "Text")]
        private static string lsFileNameLabelText = "File name:";
        [TargetedLocalizedSetting("jobsLabel", "Text")]
        private static string lsJobsLabelText = "Backup jobs:";
        [TargetedLocalizedSetting("dateCheckBox", "Text")]
        private static string lsDateCheckBoxText = "File date:";
        [TargetedLocalizedSetting("sizeCheckBox", "Text")]
        private static string lsSizeCheckBoxText = "File size:";
        [TargetedLocalizedSetting("searchButton", "Text")]
        private static string lsSearchButtonText = "Search";
        [TargetedLocalizedSetting("moreButton", "Text")]
        private static string lsMoreButtonText = "Find more";

        [LocalizedSetting]
        private static string lsSelectJob = "Select at least one backup job to search.";
        [LocalizedSetting]
        private static string lsNoBackupsLoaded = "No backups are loaded. Use File > New Restore... to load backups.";
        [LocalizedSetting]
        private static string lsNothingFound = "No files found.";
        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        private static string lsFilesFound = "{0} files found ({1} copies in all).";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        private static string lsSearchStopped = "The search stopped after {0} files: click Find more to go on.";
        [LocalizedSetting]
        private static string lsVersionsHint = "Select a file found in several backups to list its versions.";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        private static string lsVersionsOf = "Versions of {0}, newest first. A checked version is restored under the name shown.";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        private static string lsOneVersion = "{0} was found in one backup only.";

        /// <summary>
        /// This container owns resultImageList and is disposed in Dispose.
        /// </summary>
        private IContainer components = new Container();
        private TableLayoutPanel mainLayoutPanel;
        private TableLayoutPanel criteriaLayoutPanel;
        private TableLayoutPanel nameAndJobsLayoutPanel;
        private TableLayoutPanel dateAndSizeLayoutPanel;
        private FlowLayoutPanel buttonsPanel;
        private Label fileNameLabel;
        private TextBox fileNameTextBox;
        private Label jobsLabel;
        private CheckedListBox jobsCheckedListBox;
        private CheckBox dateCheckBox;
        private DateTimeMinMaxControl dateTimeMinMaxControl;
        private CheckBox sizeCheckBox;
        private FileSizeMinMaxControl fileSizeMinMaxControl;
        private CortexButton searchButton;
        private CortexButton moreButton;
        private Label statusLabel;
        private ListView resultsListView;
        private Label versionsLabel;
        private ListView versionsListView;
        private ImageList resultImageList;

        /// <summary>
        /// The providers never look at the lists themselves; they only hold what UpdateProviders
        /// last gave them.
        /// </summary>
        private readonly SearchRestoreObjectProvider searchProvider;
        private readonly VersionsSearchRestoreObjectProvider versionsSearchProvider;
        /// <summary>
        /// This is null before any search and after ClearResults. StartSearch replaces it, while
        /// ContinueSearch fills the same object again.
        /// </summary>
        private SearchResults searchResults;
        /// <summary>
        /// This is the file whose versions are listed. It survives FillResults, so rebuilding the
        /// results reselects it and keeps its version checks.
        /// </summary>
        private SearchResult shownVersionsOf;
        private RestoreModeType activeRestoreMode = RestoreModeType.Search;
        // Set while the lists are filled or cleared by code, so their events are not taken for
        // the user's.
        private bool updatingLists;
        /// <summary>
        /// This is set when repositoryUpdated arrives on another thread before the handle exists;
        /// OnHandleCreated then does the refresh.
        /// </summary>
        private bool repositoryChangedWithoutHandle;
        /// <summary>
        /// This records the constructing thread. Without a handle InvokeRequired cannot tell
        /// threads apart, so controller_RepositoryUpdated compares against this instead.
        /// </summary>
        private readonly int creatingThreadId = Thread.CurrentThread.ManagedThreadId;

        public SearchAllControl()
        {
            InitializeComponent();
            // The TargetedLocalizedSetting attributes name controls by the Name values set in
            // InitializeComponent, so renaming a control means renaming its attribute target too.
            LocalizedSettings.LocalizeControl(this, typeof(SearchAllControl));

            searchProvider = new SearchRestoreObjectProvider(MainFormController.PasswordPrompterInstance);
            versionsSearchProvider = new VersionsSearchRestoreObjectProvider(MainFormController.PasswordPrompterInstance);

            // This handler is removed again in Dispose, because the controller is a singleton that
            // outlives the control.
            MainFormController.Instance.repositoryUpdated += new EventHandler(controller_RepositoryUpdated);
            RefreshJobNames();
            // ClearResults also gives both providers empty lists and sets the status text and
            // versions label to their starting state.
            ClearResults();
        }

        /// <summary>
        /// Restores the checked files (RestoreModeType.Search). Register it with
        /// MainFormController.RegisterRestoreObjectProvider.
        /// </summary>
        public SearchRestoreObjectProvider SearchProvider
        {
            get { return searchProvider; }
        }

        /// <summary>
        /// Restores the checked versions (RestoreModeType.VersionsSearch). Register it with
        /// MainFormController.RegisterRestoreObjectProvider.
        /// </summary>
        public VersionsSearchRestoreObjectProvider VersionsSearchProvider
        {
            get { return versionsSearchProvider; }
        }

        /// <summary>
        /// The mode of the list the user last checked something in: Search for the files found,
        /// VersionsSearch for the versions. The main window sets RestoreMode to this when it shows
        /// this view.
        /// </summary>
        public RestoreModeType ActiveRestoreMode
        {
            get { return activeRestoreMode; }
        }

        #region Layout

        /// <summary>
        /// Lays out five rows: 130 px of criteria, the auto-sized button row, 60 % for files found,
        /// the versions label, and 40 % for versions. Both lists share resultImageList, where image
        /// 0 is a single page and image 1 is stacked pages.
        /// </summary>
        private void InitializeComponent()
        {
            mainLayoutPanel = new TableLayoutPanel();
            criteriaLayoutPanel = new TableLayoutPanel();
            nameAndJobsLayoutPanel = new TableLayoutPanel();
            dateAndSizeLayoutPanel = new TableLayoutPanel();
            buttonsPanel = new FlowLayoutPanel();
            fileNameLabel = new Label();
            fileNameTextBox = new TextBox();
            jobsLabel = new Label();
            jobsCheckedListBox = new CheckedListBox();
            dateCheckBox = new CheckBox();
            dateTimeMinMaxControl = new DateTimeMinMaxControl();
            sizeCheckBox = new CheckBox();
            fileSizeMinMaxControl = new FileSizeMinMaxControl();
            searchButton = new CortexButton();
            moreButton = new CortexButton();
            statusLabel = new Label();
            resultsListView = new ListView();
            versionsLabel = new Label();
            versionsListView = new ListView();
            resultImageList = new ImageList(components);

            SuspendLayout();
            mainLayoutPanel.SuspendLayout();
            criteriaLayoutPanel.SuspendLayout();
            nameAndJobsLayoutPanel.SuspendLayout();
            dateAndSizeLayoutPanel.SuspendLayout();
            buttonsPanel.SuspendLayout();

            resultImageList.ColorDepth = ColorDepth.Depth32Bit;
            resultImageList.ImageSize = new Size(16, 16);
            resultImageList.Images.Add(DrawFileImage(false));
            resultImageList.Images.Add(DrawFileImage(true));

            // File name and job names, on the left.
            fileNameLabel.AutoSize = true;
            fileNameLabel.Anchor = AnchorStyles.Left;
            fileNameLabel.Name = "fileNameLabel";
            fileNameLabel.Text = lsFileNameLabelText;

            fileNameTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            fileNameTextBox.Name = "fileNameTextBox";
            fileNameTextBox.Text = SearchCriteria.AllFiles;
            fileNameTextBox.TabIndex = 0;
            fileNameTextBox.KeyDown += new KeyEventHandler(fileNameTextBox_KeyDown);

            jobsLabel.AutoSize = true;
            jobsLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            jobsLabel.Margin = new Padding(3, 6, 3, 3);
            jobsLabel.Name = "jobsLabel";
            jobsLabel.Text = lsJobsLabelText;

            jobsCheckedListBox.CheckOnClick = true;
            jobsCheckedListBox.Dock = DockStyle.Fill;
            jobsCheckedListBox.IntegralHeight = false;
            jobsCheckedListBox.Name = "jobsCheckedListBox";
            jobsCheckedListBox.TabIndex = 1;

            nameAndJobsLayoutPanel.ColumnCount = 2;
            nameAndJobsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            nameAndJobsLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            nameAndJobsLayoutPanel.RowCount = 2;
            nameAndJobsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            nameAndJobsLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            nameAndJobsLayoutPanel.Controls.Add(fileNameLabel, 0, 0);
            nameAndJobsLayoutPanel.Controls.Add(fileNameTextBox, 1, 0);
            nameAndJobsLayoutPanel.Controls.Add(jobsLabel, 0, 1);
            nameAndJobsLayoutPanel.Controls.Add(jobsCheckedListBox, 1, 1);
            nameAndJobsLayoutPanel.Dock = DockStyle.Fill;
            nameAndJobsLayoutPanel.Margin = new Padding(0);
            nameAndJobsLayoutPanel.Name = "nameAndJobsLayoutPanel";

            // Date and size bounds, on the right; each applies only when its box is checked.
            dateCheckBox.AutoSize = true;
            dateCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            dateCheckBox.Margin = new Padding(3, 6, 3, 3);
            dateCheckBox.Name = "dateCheckBox";
            dateCheckBox.Text = lsDateCheckBoxText;
            dateCheckBox.TabIndex = 2;
            dateCheckBox.CheckedChanged += new EventHandler(criteriaCheckBox_CheckedChanged);

            dateTimeMinMaxControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            dateTimeMinMaxControl.Name = "dateTimeMinMaxControl";
            dateTimeMinMaxControl.Enabled = false;
            dateTimeMinMaxControl.TabIndex = 3;

            sizeCheckBox.AutoSize = true;
            sizeCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            sizeCheckBox.Margin = new Padding(3, 6, 3, 3);
            sizeCheckBox.Name = "sizeCheckBox";
            sizeCheckBox.Text = lsSizeCheckBoxText;
            sizeCheckBox.TabIndex = 4;
            sizeCheckBox.CheckedChanged += new EventHandler(criteriaCheckBox_CheckedChanged);

            fileSizeMinMaxControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            fileSizeMinMaxControl.Name = "fileSizeMinMaxControl";
            fileSizeMinMaxControl.Enabled = false;
            fileSizeMinMaxControl.TabIndex = 5;

            dateAndSizeLayoutPanel.ColumnCount = 2;
            dateAndSizeLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            dateAndSizeLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            dateAndSizeLayoutPanel.RowCount = 2;
            dateAndSizeLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            dateAndSizeLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            dateAndSizeLayoutPanel.Controls.Add(dateCheckBox, 0, 0);
            dateAndSizeLayoutPanel.Controls.Add(dateTimeMinMaxControl, 1, 0);
            dateAndSizeLayoutPanel.Controls.Add(sizeCheckBox, 0, 1);
            dateAndSizeLayoutPanel.Controls.Add(fileSizeMinMaxControl, 1, 1);
            dateAndSizeLayoutPanel.Dock = DockStyle.Fill;
            dateAndSizeLayoutPanel.Margin = new Padding(0);
            dateAndSizeLayoutPanel.Name = "dateAndSizeLayoutPanel";

            criteriaLayoutPanel.ColumnCount = 2;
            criteriaLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            criteriaLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            criteriaLayoutPanel.RowCount = 1;
            criteriaLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            criteriaLayoutPanel.Controls.Add(nameAndJobsLayoutPanel, 0, 0);
            criteriaLayoutPanel.Controls.Add(dateAndSizeLayoutPanel, 1, 0);
            criteriaLayoutPanel.Dock = DockStyle.Fill;
            criteriaLayoutPanel.Margin = new Padding(0);
            criteriaLayoutPanel.Name = "criteriaLayoutPanel";

            // Search, Find more and what the last search found.
            searchButton.AutoSize = true;
            searchButton.MinimumSize = new Size(90, 25);
            searchButton.Name = "searchButton";
            searchButton.Text = lsSearchButtonText;
            searchButton.TabIndex = 6;
            searchButton.UseVisualStyleBackColor = true;
            searchButton.Click += new EventHandler(searchButton_Click);

            moreButton.AutoSize = true;
            moreButton.MinimumSize = new Size(90, 25);
            moreButton.Name = "moreButton";
            moreButton.Text = lsMoreButtonText;
            moreButton.TabIndex = 7;
            moreButton.Enabled = false;
            moreButton.UseVisualStyleBackColor = true;
            moreButton.Click += new EventHandler(moreButton_Click);

            statusLabel.AutoSize = true;
            statusLabel.Margin = new Padding(6, 9, 3, 3);
            statusLabel.Name = "statusLabel";

            buttonsPanel.AutoSize = true;
            buttonsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonsPanel.Dock = DockStyle.Fill;
            buttonsPanel.WrapContents = false;
            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Controls.Add(searchButton);
            buttonsPanel.Controls.Add(moreButton);
            buttonsPanel.Controls.Add(statusLabel);

            // The files found, then the versions of the selected one.
            SetUpListView(resultsListView, "resultsListView");
            resultsListView.ShowItemToolTips = true;
            resultsListView.TabIndex = 8;
            resultsListView.SelectedIndexChanged += new EventHandler(resultsListView_SelectedIndexChanged);
            resultsListView.ItemChecked += new ItemCheckedEventHandler(resultsListView_ItemChecked);

            versionsLabel.AutoSize = true;
            versionsLabel.Margin = new Padding(3, 6, 3, 3);
            versionsLabel.Name = "versionsLabel";

            SetUpListView(versionsListView, "versionsListView");
            versionsListView.TabIndex = 9;
            versionsListView.ItemChecked += new ItemCheckedEventHandler(versionsListView_ItemChecked);

            mainLayoutPanel.ColumnCount = 1;
            mainLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mainLayoutPanel.RowCount = 5;
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            mainLayoutPanel.Controls.Add(criteriaLayoutPanel, 0, 0);
            mainLayoutPanel.Controls.Add(buttonsPanel, 0, 1);
            mainLayoutPanel.Controls.Add(resultsListView, 0, 2);
            mainLayoutPanel.Controls.Add(versionsLabel, 0, 3);
            mainLayoutPanel.Controls.Add(versionsListView, 0, 4);
            mainLayoutPanel.Dock = DockStyle.Fill;
            mainLayoutPanel.Name = "mainLayoutPanel";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainLayoutPanel);
            MinimumSize = new Size(600, 380);
            Name = "SearchAllControl";
            Size = new Size(760, 480);

            buttonsPanel.ResumeLayout(false);
            buttonsPanel.PerformLayout();
            dateAndSizeLayoutPanel.ResumeLayout(false);
            dateAndSizeLayoutPanel.PerformLayout();
            nameAndJobsLayoutPanel.ResumeLayout(false);
            nameAndJobsLayoutPanel.PerformLayout();
            criteriaLayoutPanel.ResumeLayout(false);
            mainLayoutPanel.ResumeLayout(false);
            mainLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        private void SetUpListView(ListView listView, string name)
        {
            // Check boxes pick what to restore, and single selection picks which file's versions
            // to list.
            listView.CheckBoxes = true;
            listView.Dock = DockStyle.Fill;
            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.MultiSelect = false;
            listView.Name = name;
            listView.SmallImageList = resultImageList;
            listView.View = View.Details;
            // Both lists get the same columns, since both hold SearchResultListViewItem rows.
            listView.Columns.AddRange(SearchResultListViewItem.GetColumnHeader());
        }

        /// <summary>
        /// A page for a file found once, two stacked pages for a file found in several backups.
        /// </summary>
        private static Bitmap DrawFileImage(bool severalVersions)
        {
            // The bitmap is 16 by 16, matching the ImageList's ImageSize, and starts fully
            // transparent.
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Transparent);
                if (severalVersions)
                {
                    // The back page is drawn first at (5, 1); the front page at (2, 3) is drawn
                    // over its lower left, which gives the stacked look.
                    DrawPage(graphics, 5, 1);
                    DrawPage(graphics, 2, 3);
                }
                else
                {
                    DrawPage(graphics, 3, 1);
                }
            }
            return bitmap;
        }

        private static void DrawPage(Graphics graphics, int x, int y)
        {
            // DrawRectangle outlines one pixel beyond the filled area, so a page at (5, 1) reaches
            // x 14 and y 13, still inside the 16 by 16 bitmap.
            Rectangle page = new Rectangle(x, y, 9, 12);
            graphics.FillRectangle(Brushes.White, page);
            graphics.DrawRectangle(Pens.DimGray, page);
            // Two silver lines, 3 px apart, stand for lines of text on the page.
            graphics.DrawLine(Pens.Silver, x + 2, y + 4, x + 7, y + 4);
            graphics.DrawLine(Pens.Silver, x + 2, y + 7, x + 7, y + 7);
        }

        #endregion

        #region Search

        private void searchButton_Click(object sender, EventArgs e)
        {
            StartSearch();
        }

        private void moreButton_Click(object sender, EventArgs e)
        {
            ContinueSearch();
        }

        private void fileNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter starts a search, and the key press goes no further into the text box.
                e.SuppressKeyPress = true;
                StartSearch();
            }
        }

        private void criteriaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Both bound controls are set from both check boxes, whichever one raised the event.
            dateTimeMinMaxControl.Enabled = dateCheckBox.Checked;
            fileSizeMinMaxControl.Enabled = sizeCheckBox.Checked;
        }

        /// <summary>
        /// A new search with the criteria shown; the previous results and checks go.
        /// </summary>
        public void StartSearch()
        {
            // The criteria are read before ClearResults, and the old results are cleared even when
            // the search cannot start, so a message never appears next to stale results.
            SearchCriteria criteria = GetCriteria();
            ClearResults();
            if (criteria == null)
            {
                statusLabel.Text = lsSelectJob;
                return;
            }
            // A search with no backups loaded stops here with a hint instead of running.
            if (MainFormController.Instance.RUIDP.NumberOfCatalogs == 0)
            {
                statusLabel.Text = lsNoBackupsLoaded;
                return;
            }

            searchResults = new SearchResults(criteria, ResultsPerSearch);
            RunSearch();
        }

        /// <summary>
        /// Goes on with a search that stopped at ResultsPerSearch files, for as many again. The
        /// files already found and their checks stay.
        /// </summary>
        public void ContinueSearch()
        {
            // There is nothing to continue before a search, or once the whole repository has been
            // searched.
            if (searchResults == null || searchResults.EndOfCatalogRepositoryReached)
                return;

            // The cap grows by one page: for example, 500 files found raises MaxResults to 1000.
            // The same SearchResults object is then passed to RunSearch again.
            searchResults.MaxResults = searchResults.ResultList.Count + ResultsPerSearch;
            RunSearch();
        }

        /// <summary>
        /// The criteria shown, or null when no backup job is checked. The dates are whole days:
        /// from the start of the first day to the end of the last.
        /// </summary>
        private SearchCriteria GetCriteria()
        {
            // The file name is trimmed, and the text box starts with SearchCriteria.AllFiles.
            SearchCriteria criteria = new SearchCriteria(fileNameTextBox.Text.Trim());

            List<string> jobNames = new List<string>();
            foreach (object item in jobsCheckedListBox.CheckedItems)
            {
                jobNames.Add(item.ToString());
            }
            // This returns null only when jobs are listed and none is checked. With no jobs listed
            // at all, jobNames is empty and AreJobCriteria becomes 0 < 0, which is false.
            if (jobsCheckedListBox.Items.Count > 0 && jobNames.Count == 0)
                return null;

            criteria.JobNames = jobNames;
            // With every job checked, catalogues are not filtered by job at all.
            criteria.AreJobCriteria = jobNames.Count < jobsCheckedListBox.Items.Count;

            if (dateCheckBox.Checked)
            {
                criteria.AreDateCriteria = true;
                criteria.MinDate = dateTimeMinMaxControl.MinDate.Date;
                // The upper bound becomes the next midnight less one tick, that is the last tick
                // of the chosen day, so files from that whole day match.
                criteria.MaxDate = dateTimeMinMaxControl.MaxDate.Date.AddDays(1).AddTicks(-1);
            }

            if (sizeCheckBox.Checked)
            {
                criteria.AreSizeCriteria = true;
                criteria.MinSize = (long)fileSizeMinMaxControl.MinFileSize;
                criteria.MaxSize = (long)fileSizeMinMaxControl.MaxFileSize;
            }

            return criteria;
        }

        private void RunSearch()
        {
            // The search runs on the UI thread. The finally block restores the cursor even if a
            // populate call throws, and FillResults then does not run.
            Cursor previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                RestoreUIDataProvider ruidp = MainFormController.Instance.RUIDP;
                ruidp.PopulateSearchResults(searchResults);
                // The first call finds the matches; the second, on the same object, adds their
                // file information.
                ruidp.PopulateSearchResultsListWithFileInfo(searchResults);
            }
            finally
            {
                Cursor.Current = previousCursor;
            }

            FillResults();
        }

        private void ShowSearchStatus()
        {
            if (searchResults == null)
            {
                statusLabel.Text = string.Empty;
                moreButton.Enabled = false;
                return;
            }

            // For example, 3 files held in 7 backup copies give "3 files found (7 copies in all)."
            string status = searchResults.ResultList.Count == 0
                ? lsNothingFound
                : string.Format(lsFilesFound, searchResults.ResultList.Count, searchResults.VersionsFound);
            // A search stopped at its cap adds the Find more hint, and Find more is enabled
            // exactly in that case.
            if (!searchResults.EndOfCatalogRepositoryReached)
                status += " " + string.Format(lsSearchStopped, searchResults.ResultList.Count);
            statusLabel.Text = status;
            moreButton.Enabled = !searchResults.EndOfCatalogRepositoryReached;
        }

        #endregion

        #region Lists

        /// <summary>
        /// Lists the files found, keeping the checks and the versions shown of files already
        /// listed.
        /// </summary>
        private void FillResults()
        {
            // The checks are taken from the list as it is now, before Clear, and matched by
            // SearchResult, so only results that are in both the old and the new list stay
            // checked.
            HashSet<SearchResult> checkedResults = new HashSet<SearchResult>(GetCheckedResults(resultsListView));

            // The flag stays set while items are added, checked and selected, so ItemChecked and
            // SelectedIndexChanged do not treat this as a user action.
            updatingLists = true;
            try
            {
                resultsListView.BeginUpdate();
                resultsListView.Items.Clear();
                if (searchResults != null)
                {
                    foreach (SearchResult result in searchResults.ResultList)
                    {
                        SearchResultListViewItem item = new SearchResultListViewItem(result);
                        item.Checked = checkedResults.Contains(result);
                        resultsListView.Items.Add(item);
                        // Reselecting the file whose versions are shown keeps the two lists in
                        // step after a rebuild.
                        if (result == shownVersionsOf)
                            item.Selected = true;
                    }
                }
                resultsListView.EndUpdate();
            }
            finally
            {
                updatingLists = false;
            }

            // Passing shownVersionsOf again keeps its version checks; ShowVersions also updates
            // the providers.
            ShowVersions(shownVersionsOf);
            ShowSearchStatus();
        }

        /// <summary>
        /// Lists the versions of a file found in several backups. Showing another file drops the
        /// checks of the versions shown before, so only versions in view are restored.
        /// </summary>
        private void ShowVersions(SearchResult result)
        {
            // Version checks survive only when the same file is shown again; any other file, or
            // null, starts with none checked.
            HashSet<SearchResult> checkedVersions = result != null && result == shownVersionsOf
                ? new HashSet<SearchResult>(GetCheckedResults(versionsListView))
                : new HashSet<SearchResult>();
            shownVersionsOf = result;

            updatingLists = true;
            try
            {
                versionsListView.BeginUpdate();
                versionsListView.Items.Clear();
                // Versions are listed only for a file found in more than one backup. Otherwise the
                // list stays empty and the label says why.
                if (result != null && result.OtherVersionsCount > 1)
                {
                    foreach (SearchResult version in result.Versions)
                    {
                        SearchResultListViewItem item = new SearchResultListViewItem(version);
                        item.Checked = checkedVersions.Contains(version);
                        versionsListView.Items.Add(item);
                    }
                }
                versionsListView.EndUpdate();
            }
            finally
            {
                updatingLists = false;
            }

            if (result == null)
                versionsLabel.Text = lsVersionsHint;
            else if (result.OtherVersionsCount > 1)
                versionsLabel.Text = string.Format(lsVersionsOf, result.FileName);
            else
                versionsLabel.Text = string.Format(lsOneVersion, result.FileName);

            // Dropping version checks changes what VersionsSearchProvider would restore, so the
            // providers are updated here.
            UpdateProviders();
        }

        private void ClearResults()
        {
            // activeRestoreMode is left unchanged, so the mode follows the list the user last
            // checked even after the results are cleared.
            searchResults = null;
            shownVersionsOf = null;
            updatingLists = true;
            try
            {
                resultsListView.Items.Clear();
                versionsListView.Items.Clear();
            }
            finally
            {
                updatingLists = false;
            }
            versionsLabel.Text = lsVersionsHint;
            ShowSearchStatus();
            UpdateProviders();
        }

        private void resultsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A moment with nothing selected (between two selections, or a click beside the
            // rows) keeps the versions shown.
            if (updatingLists || resultsListView.SelectedItems.Count == 0)
                return;

            SearchResult result = SearchResultListViewItem.GetSearchResultItem((SearchResultListViewItem)resultsListView.SelectedItems[0]);
            // Clicking the file already shown does not rebuild its versions, so their checks stay.
            if (result != shownVersionsOf)
                ShowVersions(result);
        }

        private void resultsListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (updatingLists)
                return;

            // Only a new check changes the mode; unchecking leaves activeRestoreMode and the other
            // list as they are.
            if (e.Item.Checked)
            {
                UncheckAll(versionsListView);
                activeRestoreMode = RestoreModeType.Search;
            }
            // This runs on both check and uncheck, so the providers always hold the current
            // checks.
            UpdateProviders();
            SwitchRestoreMode();
        }

        private void versionsListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (updatingLists)
                return;

            if (e.Item.Checked)
            {
                UncheckAll(resultsListView);
                activeRestoreMode = RestoreModeType.VersionsSearch;
            }
            UpdateProviders();
            SwitchRestoreMode();
        }

        private void UncheckAll(ListView listView)
        {
            // The flag keeps the other list's ItemChecked handler from reacting to these unchecks
            // and clearing this list in turn.
            updatingLists = true;
            try
            {
                foreach (ListViewItem item in listView.Items)
                {
                    item.Checked = false;
                }
            }
            finally
            {
                updatingLists = false;
            }
        }

        private static List<SearchResult> GetCheckedResults(ListView listView)
        {
            // Results come in list order; items that are not SearchResultListViewItem are skipped.
            List<SearchResult> results = new List<SearchResult>();
            foreach (ListViewItem item in listView.Items)
            {
                SearchResultListViewItem resultItem = item as SearchResultListViewItem;
                if (resultItem != null && resultItem.Checked)
                    results.Add(SearchResultListViewItem.GetSearchResultItem(resultItem));
            }
            return results;
        }

        private void UpdateProviders()
        {
            // After any check by the user, only one of the two lists holds checks, because
            // checking in one list clears the other.
            searchProvider.SetCheckedResults(GetCheckedResults(resultsListView));
            versionsSearchProvider.SetCheckedVersions(GetCheckedResults(versionsListView));
        }

        /// <summary>
        /// Only while the main window shows this view, that is while RestoreMode is one of the two
        /// search modes; the browse view's mode is left alone.
        /// </summary>
        private void SwitchRestoreMode()
        {
            MainFormController controller = MainFormController.Instance;
            // In browse mode nothing changes here; ApplicationForm applies ActiveRestoreMode when
            // the search view is shown again.
            if ((controller.RestoreMode == RestoreModeType.Search || controller.RestoreMode == RestoreModeType.VersionsSearch)
                && controller.RestoreMode != activeRestoreMode)
            {
                controller.RestoreMode = activeRestoreMode;
            }
        }

        #endregion

        #region Loaded backups

        /// <summary>
        /// Lists the job names of the loaded backups. A job listed before keeps its check; a new
        /// one starts checked.
        /// </summary>
        private void RefreshJobNames()
        {
            // The check states are remembered by job name, since Items.Clear below discards them.
            Dictionary<string, bool> wasChecked = new Dictionary<string, bool>();
            for (int i = 0; i < jobsCheckedListBox.Items.Count; i++)
            {
                wasChecked[jobsCheckedListBox.Items[i].ToString()] = jobsCheckedListBox.GetItemChecked(i);
            }

            List<string> jobNames = new List<string>();
            foreach (CatalogueMetadata metadata in MainFormController.Instance.RUIDP.Metadata.CacheMetadata.Values)
            {
                // Jobs are listed once each, and metadata without a job name is skipped.
                if (metadata.JobName != null && !jobNames.Contains(metadata.JobName))
                    jobNames.Add(metadata.JobName);
            }
            jobNames.Sort(StringComparer.CurrentCultureIgnoreCase);

            jobsCheckedListBox.BeginUpdate();
            jobsCheckedListBox.Items.Clear();
            foreach (string jobName in jobNames)
            {
                bool isChecked;
                // A name that was not listed before is checked; a name listed before keeps its
                // state. A job that is no longer loaded simply drops out of the list.
                jobsCheckedListBox.Items.Add(jobName, !wasChecked.TryGetValue(jobName, out isChecked) || isChecked);
            }
            jobsCheckedListBox.EndUpdate();
        }

        /// <summary>
        /// Raised on the thread that loaded the backups. The results may name backups that are no
        /// longer loaded, so they are cleared.
        /// </summary>
        private void controller_RepositoryUpdated(object sender, EventArgs e)
        {
            // Events that arrive during or after disposal are ignored.
            if (IsDisposed || Disposing)
                return;

            if (!IsHandleCreated)
            {
                // Nothing to marshal to yet: another thread leaves the refresh to OnHandleCreated.
                if (Thread.CurrentThread.ManagedThreadId == creatingThreadId)
                    OnRepositoryChanged();
                else
                    repositoryChangedWithoutHandle = true;
                return;
            }

            if (InvokeRequired)
            {
                // BeginInvoke reposts this handler on the UI thread and returns without waiting.
                BeginInvoke(new EventHandler(controller_RepositoryUpdated), sender, e);
                return;
            }

            OnRepositoryChanged();
        }

        private void OnRepositoryChanged()
        {
            // The flag is cleared first, so OnHandleCreated does not repeat a refresh that has
            // already been done.
            repositoryChangedWithoutHandle = false;
            RefreshJobNames();
            ClearResults();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // This catches up on a repository change that came from another thread before any
            // handle existed.
            if (repositoryChangedWithoutHandle)
                OnRepositoryChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed from the singleton's event, so the controller no longer
                // holds or calls this disposed control.
                MainFormController.Instance.repositoryUpdated -= new EventHandler(controller_RepositoryUpdated);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
