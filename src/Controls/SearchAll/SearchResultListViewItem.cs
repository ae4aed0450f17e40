/*
 * Builds one list row from a SearchResult for the search results list view, and supplies the
 * matching column headers. The constructor adds six subitems after the item text, in the same
 * order as the seven headers from GetColumnHeader, so a column change must be made in both places.
 * The result is kept in Tag, where GetSearchResultItem reads it back.
 */
using System.Windows.Forms;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.SearchAll
{
    public class SearchResultListViewItem : ListViewItem
    {
        [LocalizedSetting]
        private static string Column0 = @"File name";
        [LocalizedSetting] 
        private static string Column1 = @"Versions found";
        [LocalizedSetting] 
        private static string Column2 = @"Backup date";
        [LocalizedSetting] 
        private static string Column3 = @"Job name";
        [LocalizedSetting] 
        private static string Column4 = @"File date";
        [LocalizedSetting] 
        private static string Column5 = @"File size";
		[LocalizedSetting]
		private static string Column6 = @"Full path of file";
        [LocalizedSetting] 
        private static string lsToolTip = @"Click to view previous versions";

        public static int ColumnCount = 7;

        /// <summary>
        /// Runs LocalizedSettings.Load for the static strings above once, before any row or header
        /// reads them.
        /// </summary>
        static SearchResultListViewItem()
        {
            LocalizedSettings.Load(typeof(SearchResultListViewItem));
        }

        public SearchResultListViewItem(SearchResult result)
        {
            // Image 1 and the tooltip mark files with more than one version. A count of 0 or 1
            // uses image 0 and an empty tooltip.
            if (result.OtherVersionsCount > 1)
            {
                this.ImageIndex = 1;
                this.ToolTipText = lsToolTip;
            }
            else 
            {
                this.ImageIndex = 0;
                this.ToolTipText = "";
            }
            // A negative count marks a row for one specific version: it shows the version name,
            // and the versions column shows "->" instead of a number.
            if (result.OtherVersionsCount < 0)
            {
                this.Text = result.FileVersionName.ToString();
            }
            else 
            {
                this.Text = result.FileName.ToString();
            }
            this.Tag = result;
            // The full path becomes the item's key, which ListView uses for lookups by key such as
            // IndexOfKey.
            this.Name = result.FilePath.ToString();

			if (result.OtherVersionsCount < 0)
			{
				this.SubItems.Add("->");
			}
			else
			{
				this.SubItems.Add(result.OtherVersionsCount.ToString());
			}
            this.SubItems.Add(result.BackupJobDate.ToString());
            this.SubItems.Add(result.BackupJobName.ToString());
			this.SubItems.Add(result.FileInformation.ModificationTime.ToString());
			this.SubItems.Add(WelmeVio.Text.SimpleByteSizeFormatter.FormatSize(result.FileInformation.Size));
			this.SubItems.Add(result.FilePath.ToString());
        }

        public static SearchResult GetSearchResultItem(SearchResultListViewItem item)
        {
            return (SearchResult)item.Tag;
        }

        public static ColumnHeader[] GetColumnHeader() 
        {
            // The array length comes from ColumnCount, a public static field that is not
            // read-only, so the seven fixed indices below need it to be at least 7. Widths are in
            // pixels, and the date and size columns are right-aligned.
            ColumnHeader[] columnHeaders = new ColumnHeader[ColumnCount];
            columnHeaders[0] = new ColumnHeader(); 
            columnHeaders[0].Text = Column0;
            columnHeaders[0].Width = 150;
            columnHeaders[0].TextAlign = HorizontalAlignment.Left;
            columnHeaders[1] = new ColumnHeader();
            columnHeaders[1].Text = Column1;
            columnHeaders[1].Width = 60;
            columnHeaders[1].TextAlign = HorizontalAlignment.Left;
            columnHeaders[2] = new ColumnHeader();
            columnHeaders[2].Text = Column2;
            columnHeaders[2].Width = 135;
            columnHeaders[2].TextAlign = HorizontalAlignment.Right;
            columnHeaders[3] = new ColumnHeader();
            columnHeaders[3].Text = Column3;
            columnHeaders[3].Width = 95;
            columnHeaders[3].TextAlign = HorizontalAlignment.Left;
            columnHeaders[4] = new ColumnHeader();
            columnHeaders[4].Text = Column4;
            columnHeaders[4].Width = 135;
            columnHeaders[4].TextAlign = HorizontalAlignment.Right;
            columnHeaders[5] = new ColumnHeader();
            columnHeaders[5].Text = Column5;
            columnHeaders[5].Width = 60;
            columnHeaders[5].TextAlign = HorizontalAlignment.Right;
            columnHeaders[6] = new ColumnHeader();
            columnHeaders[6].Text = Column6;
            columnHeaders[6].Width = 250;
            columnHeaders[6].TextAlign = HorizontalAlignment.Left;
            return columnHeaders;
        }
    }
}
