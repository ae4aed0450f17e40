/*
 * Keeps a month calendar in step with a job controller so that it shows, in bold, only the days on
 * which backup jobs ran, and limits the selectable range to those runs. When the controller raises
 * AvailableDatesChanged, the handler assigns the controller's job-name-filtered cache to the Cache
 * property, whose setter rebuilds the bold dates and the range and then reselects the user's
 * preferred day. User picks flow the other way: DateChanged remembers the day as preferredDate and
 * writes it to controller.SelectedDate. The shared suspendEvents flag stops selection changes made
 * by the code itself from being taken for user picks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using WelmeVio;
using WelmeVio.FileCatalogue;


namespace ZalreRa.Controls.BackupSelection
{
    public class DateSelector : MonthCalendar
    {
        DateTime oldRangeStart = DateTime.MaxValue;
        /// <summary>
        /// Day part of every job run time in the current cache, one entry per metadata item with
        /// duplicates kept; used for the bold dates and handed to the full-year dialog.
        /// </summary>
        private List<DateTime> availableDates;
        /// <summary>
        /// Last cache assigned through Cache; DateChanged forwards picks to the controller only
        /// once this is non-null.
        /// </summary>
        private MetadataCache cache;

        private SelectJobController controller;
        /// <summary>
        /// Last day the user chose, starting at the current time; reapplied after each cache
        /// refresh so the selection returns to it whenever it is still in range.
        /// </summary>
        private DateTime preferredDate = DateTimeEx.Now;
        /// <summary>
        /// True while the code itself is changing the selection, so that DateSelector_DateChanged
        /// ignores those changes.
        /// </summary>
        private bool suspendEvents;

        private System.ComponentModel.IContainer components;

        public DateSelector()
        {
            InitializeComponent();
        }

        #region Public Properties

        private List<DateTime> AvailableDates
        {
            get
            {
                return availableDates;
            }
            set
            {
                this.availableDates = value;
            }
        }

        /// <summary>
        /// Write-only: each assignment stores the cache and rebuilds the whole calendar from it.
        /// </summary>
        private MetadataCache Cache
        {
            set
            {

                cache = value;

                RefreshDatesFromCache(value);
            }
        }

        [DefaultValue((string)null)]
        public SelectJobController Controller
        {
            get
            {
                return this.controller;
            }
            set
            {
                this.controller = value;

                if (this.controller != null)
                {
                    this.controller.AvailableDatesChanged += new ChangeRequiredEventArgs.ChangeRequiredEventHandler(controller_AvailableDatesChanged);
                }
            }
        }

        /// <summary>
        /// MaxSelectionCount is 1, so SelectionStart is the whole selection.
        /// </summary>
        public DateTime SelectedDate
        {
            get
            {
                return this.SelectionStart;
            }
            
        }

        #endregion

        /// <summary>
        /// Opens a modal year view with the same bold dates and applies the picked day only if it
        /// lies between this calendar's MinDate and MaxDate; otherwise the pick is dropped and the
        /// selection stays as it was.
        /// </summary>
        public void ShowFullYearForm()
        {
            using (FullYearForm fyf = new FullYearForm())
            {
                fyf.AvailableDateTimes = availableDates.ToArray();

                if (fyf.ShowDialog() == DialogResult.OK)
                {
                    if (fyf.SelectedDateTime >= this.MinDate && fyf.SelectedDateTime <= this.MaxDate)
                    {
                        this.SelectionStart = fyf.SelectedDateTime;
                    }
                }
            }
        }

        #region Private methods

        /// <summary>
        /// An empty or null cache disables and resets the calendar; otherwise the calendar is
        /// enabled, the run dates are bolded, the range is narrowed and preferredDate is
        /// reselected. The range is set before the reselect so that WithinMinMaxDates checks the
        /// new bounds.
        /// </summary>
        private void RefreshDatesFromCache(MetadataCache selectedCache)
        {
            try
            {
                this.suspendEvents = true;

                if (selectedCache == null || selectedCache.IsEmpty)
                {
                    this.Enabled = false;
                    Clear();
                    return;
                }

                this.Enabled = true;

                availableDates = GetDateTimesFromCache(selectedCache);

                this.BoldedDates = availableDates.ToArray();

                SetMinMaxDates(selectedCache);

                if (controller != null)
                {
                    SetSelectedDate(preferredDate);
                }
            }
            finally
            {
                this.suspendEvents = false;
            }

        }

        /// <summary>
        /// Moves the selection only when the date is in range, but always reports the calendar's
        /// current day to the controller. For example, with a range from the 3rd to the 20th, a
        /// request for the 25th leaves the old day selected, and that old day is what the
        /// controller receives.
        /// </summary>
        public void SetSelectedDate(DateTime date)
        {
            if (WithinMinMaxDates(date))
            {
                this.SelectionStart = this.SelectionEnd = date;
            }


            this.controller.SelectedDate = this.SelectedDate;

        }

        /// <summary>
        /// Inclusive at both ends, using AbsoluteDateTimeComparer for both comparisons.
        /// </summary>
        private bool WithinMinMaxDates(DateTime date)
        {
            return AbsoluteDateTimeComparer.Instance.Compare(this.MinDate, date) <= 0 &&
                   AbsoluteDateTimeComparer.Instance.Compare(date, this.MaxDate) <= 0;
        }

        /// <summary>
        /// Uses the cache's earliest and latest run times as the range; an empty cache leaves the
        /// range unchanged.
        /// </summary>
        private void SetMinMaxDates(MetadataCache cache)
        {
            

            if (cache.IsEmpty)
            {
                return;
            }

            CalendarUtil.TrySetDatesRange(this, cache.MinRunTime, cache.MaxRunTime);

        }

        /// <summary>
        /// Strips the time of day with .Date so that bolding matches whole days; several runs on
        /// one day give repeated entries.
        /// </summary>
        private List<DateTime> GetDateTimesFromCache(MetadataCache cache)
        {
            List<DateTime> dates = new List<DateTime>(cache.CacheMetadata.Count);

            foreach (CatalogueMetadata metadata in this.cache.CacheMetadata.Values)
            {
                dates.Add(metadata.JobRunTime.Date);
            }

            return dates;

        }

        private void ClearBoldedDates()
        {
            this.BoldedDates = new DateTime[] { };
        }

        /// <summary>
        /// Removes all bolding, widens the range to a fixed early start through the latest date the
        /// current calendar supports, reselects the controller's own date and disables the
        /// calendar.
        /// </summary>
        private void Clear()
        {
            try
            {
                this.suspendEvents = true;

                ClearBoldedDates();

                // resetting the dates range
                CalendarUtil.TrySetDatesRange(this, new DateTime(1950, 1, 1, System.Globalization.CultureInfo.InvariantCulture.Calendar), CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime);

                SetSelectedDate(controller.SelectedDate);

                this.Enabled = false;
            }
            finally
            {
                this.suspendEvents = false;
            }

        }

        #endregion


        #region Designera Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DateSelector
            // 
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.MaxSelectionCount = 1;
            this.ShowToday = false;
            this.ShowTodayCircle = false;
            this.EnabledChanged += new EventHandler(DateSelector_EnabledChanged);
            this.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.DateSelector_DateChanged);
            this.ResumeLayout(false);
        }


        #endregion

        #region Event Handling

        /// <summary>
        /// Marshals to the UI thread through Invoke, then rebuilds from the filtered cache.
        /// ChangeRequired is set only when the selected day, compared by date alone, moved during
        /// the rebuild.
        /// </summary>
        private void controller_AvailableDatesChanged(object sender, ChangeRequiredEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ChangeRequiredEventArgs.ChangeRequiredEventHandler(controller_AvailableDatesChanged), sender, args);
                return;
            }

            DateTime originalDate = this.SelectedDate;

            this.Cache = controller.CacheFilteredByJobName;


            args.ChangeRequired = this.SelectedDate.Date != originalDate.Date;
        }

        #endregion

        /// <summary>
        /// Programmatic changes are ignored while suspendEvents is set. A user pick becomes the new
        /// preferredDate and is pushed to the controller with suspendEvents held, so that any
        /// selection change caused by the controller's reaction is not treated as a second pick.
        /// </summary>
        private void DateSelector_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            if (this.suspendEvents)
                return;

            preferredDate = this.SelectedDate;

            if (this.cache != null)
            {
                try
                {
                    this.suspendEvents = true;
                    this.controller.SelectedDate = this.SelectedDate;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    this.suspendEvents = false;
                }
            }

        }

        private void DateSelector_EnabledChanged(object sender, EventArgs e)
        {

        }
    }
}
