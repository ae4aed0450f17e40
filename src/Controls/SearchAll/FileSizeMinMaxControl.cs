/*
 * Lets a search pick a file size range as Less than, Greater than or Between, with each bound
 * typed as a number plus a KB or MB unit, and exposes it in bytes as MinFileSize and MaxFileSize,
 * where -1 means no bound. Less than uses the first number box as the upper bound. Only Between
 * shows the second box, its unit list and the And label. Value, unit and mode changes run
 * EnsureMinSizeLessThanMaxSize, which raises ControlDataChanged, and the resizeMinMax flag stops
 * handlers from re-running that check while it adjusts the other side.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.SearchAll
{
    public partial class FileSizeMinMaxControl : UserControl
    {
        /// <summary>
        /// False only while code here writes a box or unit list itself, so the resulting change
        /// events skip the ordering check.
        /// </summary>
        private bool resizeMinMax = true;

        public FileSizeMinMaxControl()
        {
            InitializeComponent();
            LocalizedSettings.LocalizeControl(this, typeof(FileSizeMinMaxControl));
            cbx_MaximumSizeUnits.SelectedIndex = 0;
            cbx_MinimumSizeUnits.SelectedIndex = 0;
            cbx_Option.SelectedIndex = 0;
            // The value handlers cast these tags to bool, so they are set before SetComboBox,
            // whose mode change can write the maximum box.
            nud_maximumSize.Tag = true;
            nud_minimumSize.Tag = true;
            SetComboBox();
        }

        private void SetComboBox() 
        {
            cbx_Option.Items.Clear();
            cbx_Option.Items.AddRange(new string[] { lsLessThan, lsGreaterThan, lsBetween });
            cbx_Option.SelectedIndex = 0;
        }

        public decimal MinFileSize 
        {
            get 
            {
                return GetMinimumSizeInBytes();
            }
        }
        public decimal MaxFileSize
        {
            get 
            {
                return GetMaximumSizeInBytes();
            }
        }

        /// <summary>
        /// Less than has no lower bound. Otherwise index 0 of the unit list is KB, so 5 KB gives
        /// 5120 bytes and 5 MB gives 5,242,880.
        /// </summary>
        private decimal GetMinimumSizeInBytes()
        {
            if (cbx_Option.SelectedIndex == 0)  { return -1; }
            if (cbx_MinimumSizeUnits.SelectedIndex == 0) { return nud_minimumSize.Value * 1024; }
            else { return nud_minimumSize.Value * 1024 * 1024; }
        }
        private decimal GetMaximumSizeInBytes()
        {
            // Greater than has no upper bound, and in Less than mode the first box holds the upper
            // bound.
            if (cbx_Option.SelectedIndex == 1) { return -1; }
            if (cbx_Option.SelectedIndex == 0)
            {
                if (cbx_MinimumSizeUnits.SelectedIndex == 0) { return nud_minimumSize.Value * 1024; }
                else { return nud_minimumSize.Value * 1024 * 1024; }
            }

            if (cbx_MaximumSizeUnits.SelectedIndex == 0) { return nud_maximumSize.Value * 1024; }
            else { return nud_maximumSize.Value * 1024 * 1024; }
        }
        /// <summary>
        /// Returns 10 to the power of the digit count minus one, so the arrows step by the leading
        /// digit: "350" gives 100, while "7" and "0" give 1.
        /// </summary>
        private int GetIncrement(string value)
        {
            double power = value.Length - 1;
            return int.Parse(Math.Pow(10, power).ToString());
        }
        private bool ResizeMinMax() 
        {
            return this.cbx_MinimumSizeUnits.SelectedItem != null &&
                    this.cbx_MaximumSizeUnits != null &&
                    this.resizeMinMax;
        }
        private void EnsureMinSizeLessThanMaxSize(bool MinSizeChanged)
        {
            // Sizes are compared in bytes, so 2000 KB counts as larger than 1 MB. The edited side
            // wins: its unit and number are copied to the other side with the flag cleared, so
            // those writes do not call back in here. In Greater than mode the maximum reads -1, so
            // any minimum is copied into the hidden maximum box.
            if (this.GetMinimumSizeInBytes() > this.GetMaximumSizeInBytes())
            {
                this.resizeMinMax = false;
                if (MinSizeChanged)
                {
                    if (this.cbx_MaximumSizeUnits.SelectedItem != this.cbx_MinimumSizeUnits.SelectedItem)
                    {
                        this.cbx_MaximumSizeUnits.SelectedItem = this.cbx_MinimumSizeUnits.SelectedItem;
                    }
                    nud_maximumSize.Value = nud_minimumSize.Value;
                }
                else 
                {
                    if (this.cbx_MinimumSizeUnits.SelectedItem != this.cbx_MaximumSizeUnits.SelectedItem)
                    {
                        this.cbx_MinimumSizeUnits.SelectedItem = this.cbx_MaximumSizeUnits.SelectedItem;
                    }
                    nud_minimumSize.Value = nud_maximumSize.Value;
                }
                this.resizeMinMax = true;
            }
            OnControlDataChanged(new EventArgs());
        }

        public event EventHandler ControlDataChanged;
        protected virtual void OnControlDataChanged(EventArgs e)
        {
            if (ControlDataChanged != null)
                ControlDataChanged(this, e);
        }

        private void nud_minimumSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // After a keypress the box holds a typed value, so its value handler leaves the
            // increment alone until the next click.
            nud_minimumSize.Tag = false;
        }

        private void nud_minimumSize_Click(object sender, EventArgs e)
        {
            nud_minimumSize.Tag = true;
        }

        private void nud_minimumSize_ValueChanged(object sender, EventArgs e)
        {
            // Stepping down to zero from a larger increment lands on nine tenths of it instead.
            // From 100 with increment 100, the value becomes 90 and the increment then becomes 10.
            if ((bool)nud_minimumSize.Tag)
            {
                if (nud_minimumSize.Value == 0 && nud_minimumSize.Increment > 1)
                {
                    nud_minimumSize.Value = (nud_minimumSize.Increment * 9) / 10;
                }
                nud_minimumSize.Increment = GetIncrement(nud_minimumSize.Value.ToString());
            }
            if (ResizeMinMax())
            {
                this.EnsureMinSizeLessThanMaxSize(true);
            }
        }

        private void nud_maximumSize_ValueChanged(object sender, EventArgs e)
        {
            // Same stepping rules as the minimum box. Here a clash copies the maximum into the
            // minimum.
            if ((bool)nud_maximumSize.Tag)
            {
                if (nud_maximumSize.Value == 0 && nud_maximumSize.Increment > 1)
                {
                    nud_maximumSize.Value = (nud_maximumSize.Increment * 9) / 10;
                }
                nud_maximumSize.Increment = GetIncrement(nud_maximumSize.Value.ToString());
            }
            if (ResizeMinMax())
            {
                this.EnsureMinSizeLessThanMaxSize(false);
            }
        }

        private void nud_maximumSize_Click(object sender, EventArgs e)
        {
            nud_maximumSize.Tag = true;
        }

        private void nud_maximumSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            nud_maximumSize.Tag = false;
        }

        private void cbx_MinimumSizeUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ResizeMinMax())
            {
                this.EnsureMinSizeLessThanMaxSize(true);
            }
        }

        private void cbx_MaximumSizeUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ResizeMinMax())
            {
                this.EnsureMinSizeLessThanMaxSize(false);
            }
        }
        private void cbx_Option_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The maximum restarts at zero on every mode change, without the check that would copy
            // it into the minimum. In Between, the check below then lifts it to the minimum when
            // the minimum is above zero.
            this.resizeMinMax = false;
            nud_maximumSize.Value = 0;
            this.resizeMinMax = true;
            // Between reveals the second box, its unit list and the And label, then checks the
            // order, keeping the minimum.
            if (cbx_Option.SelectedIndex == 2)
            {
                nud_maximumSize.Visible = true;
                this.resizeMinMax = false;
                nud_maximumSize.Value = 0;
                this.resizeMinMax = true;
                cbx_MaximumSizeUnits.Visible = true;
                lbl_And.Visible = true;
                EnsureMinSizeLessThanMaxSize(true);
            }
            else 
            {
                // Other modes hide the second row and still run the check, which raises
                // ControlDataChanged for the new mode.
                nud_maximumSize.Visible = false;
                cbx_MaximumSizeUnits.Visible = false;
                lbl_And.Visible = false;
                this.EnsureMinSizeLessThanMaxSize(true);
            }
        }
    }
}
