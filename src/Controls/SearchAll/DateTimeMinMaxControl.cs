/*
 * Lets a search pick a date range as Before, After or Between, and exposes it as MinDate and
 * MaxDate. The combo box index chooses the mode. Before and After show only the first picker,
 * while Between also shows the second picker and the And label. Mode and picker changes pass
 * through EnsureMinDateLessThanMaxDate, which keeps Between ordered and raises ControlDataChanged
 * so the owner can re-read both properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeVio;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.SearchAll
{
    public partial class DateTimeMinMaxControl : UserControl 
    {
        public DateTimeMinMaxControl()
        {
            InitializeComponent();
            LocalizedSettings.LocalizeControl(this, typeof(DateTimeMinMaxControl));
            SetComboBox();
        }

        /// <summary>
        /// Replaces the items with the static localized strings. The index order 0 Before, 1 After,
        /// 2 Between is what the properties and handlers switch on.
        /// </summary>
        private void SetComboBox() 
        {
            cbx_Option.Items.Clear();
            cbx_Option.Items.AddRange(new string[] { lsBefore, lsAfter, lsBetween });
            cbx_Option.SelectedIndex = 0;
        }
        public DateTime MinDate
        {
            get
            {
                DateTime dt = DateTimeEx.Now;
                // Before has no lower bound, so it returns the earliest date the picker allows. If
                // no mode is selected, the current time is returned.
                switch (cbx_Option.SelectedIndex)
                { 
                    case 0:
                        dt = dtp_MinimumDate.MinDate;
                        break;
                    case 1:
                    case 2:
                        dt = dtp_MinimumDate.Value;
                        break;
                }
                return dt;
            }
        }
        public DateTime MaxDate
        {
            get
            {
                DateTime dt = DateTimeEx.Now;
                switch (cbx_Option.SelectedIndex)
                { 
                    // In Before mode the first picker is the only one shown, so its value is the
                    // upper bound. After has no upper bound and uses the second picker's latest
                    // allowed date.
                    case 0:
                        dt = dtp_MinimumDate.Value;
                        break;
                    case 1:
                        dt = dtp_MaximumDate.MaxDate;
                        break;
                    case 2:
                        dt = dtp_MaximumDate.Value;
                        break;
                }
                return dt;
            }
        }
        private void EnsureMinDateLessThanMaxDate(bool MinDateChanged) 
        {
            // Only Between is checked. The picker that was not just edited is moved to match, and
            // that assignment raises its own ValueChanged, which re-enters here and finds the two
            // equal, so ControlDataChanged can fire twice for one edit.
            if (cbx_Option.SelectedIndex == 2 && dtp_MinimumDate.Value > dtp_MaximumDate.Value)
            {
                if (MinDateChanged)
                {
                    dtp_MaximumDate.Value = dtp_MinimumDate.Value;
                }
                else
                {
                    dtp_MinimumDate.Value = dtp_MaximumDate.Value;
                }
            }
            OnControlDataChanged(new EventArgs());
        }

        public event EventHandler ControlDataChanged;
        protected virtual void OnControlDataChanged(EventArgs e)
        {
            if (ControlDataChanged != null)
                ControlDataChanged(this, e);
        }

        private void cbx_Option_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbx_Option.SelectedIndex == 2)
            {
                this.dtp_MaximumDate.Visible = true;
                this.lbl_And.Visible = true;
                this.EnsureMinDateLessThanMaxDate(true);
            }
            else 
            { 
                this.dtp_MaximumDate.Visible = false;
                this.lbl_And.Visible = false;
            }           
            OnControlDataChanged(new EventArgs());
        }

        private void dtp_MinimumDate_ValueChanged(object sender, EventArgs e)
        {
            EnsureMinDateLessThanMaxDate(true);
        }

        private void dtp_MaximumDate_ValueChanged(object sender, EventArgs e)
        {
            EnsureMinDateLessThanMaxDate(false);
        }

        /// <summary>
        /// Resets to Before each time the control loads, whatever mode was selected after
        /// construction.
        /// </summary>
        private void DateTimeMinMaxControl_Load(object sender, EventArgs e)
        {
            this.cbx_Option.SelectedIndex = 0;
        }
    }
}
