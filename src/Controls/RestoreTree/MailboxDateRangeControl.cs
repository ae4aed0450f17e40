using System;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.BA.IO.DirectoryPicker;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.RestoreTree
{
    /// <summary>
    /// Above the file list while an Exchange server node is selected: the dates its mailbox items
    /// span, and the part of them chosen for restore. (The Exchange stand-in shows no such node.)
    /// </summary>
    public class MailboxDateRangeControl : UserControl
    {
        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        private static string lsAvailableRange = "Mailbox items from {0:d} to {1:d}";
        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        private static string lsSelectedRange = "Restoring the items from {0:d} to {1:d}";
        [LocalizedSetting]
        private static string lsAllSelected = "Restoring the items of every date";

        private Label rangeLabel;

        static MailboxDateRangeControl()
        {
            LocalizedSettings.Load(typeof(MailboxDateRangeControl));
        }

        public MailboxDateRangeControl()
        {
            rangeLabel = new Label();
            rangeLabel.AutoSize = true;
            rangeLabel.ForeColor = Color.DarkBlue;
            rangeLabel.Padding = new Padding(3);
            Controls.Add(rangeLabel);
        }

        /// <summary>
        /// Shows the server's date range (latest date first, as the tree node gives them) and the
        /// range of the selection; a null selection means every date.
        /// </summary>
        public void Update(DateTime maxDate, DateTime minDate, ExchangeMailboxSelection selection)
        {
            string chosen = selection == null ? lsAllSelected : string.Format(lsSelectedRange, selection.From, selection.To);
            rangeLabel.Text = string.Format(lsAvailableRange, minDate, maxDate) + Environment.NewLine + chosen;
        }
    }
}
