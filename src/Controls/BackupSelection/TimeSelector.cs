/*
 * Lists the times of day at which the chosen job ran on the chosen date, and passes the user's
 * choice to the controller. On AvailableTimesChanged, UpdateDetails refills the list from
 * CacheFilteredByJobNameAndDate, keeps the controller's current time if it is still offered and
 * otherwise selects the first entry. It shows the control only when there is more than one time to
 * choose from. Selecting an item from code also raises SelectedIndexChanged, so a refill also
 * writes its chosen time back to controller.SelectedTime.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.BackupSelection
{
    public class TimeSelector : UserControl
    {
        private ComboBox comboBox1;
        private Label label1;
        private FlowLayoutPanel flowLayoutPanel1;
        private SelectJobController controller;
        [TargetedLocalizedSetting("label1", "Text")]
        static string lsLabel1Text = "Time:";

        private System.ComponentModel.IContainer components;

        public TimeSelector()
        {
            InitializeComponent();
            LocalizedSettings.LocalizeControl(this, typeof(TimeSelector));
            comboBox1.FormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
            // TimeSpan custom format with an escaped colon: 14:05:30 is shown as "14:05".
            comboBox1.FormatString = "hh\\:mm";
        }

        #region Public properties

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
                    this.controller.AvailableTimesChanged += new ChangeRequiredEventArgs.ChangeRequiredEventHandler(controller_AvailableTimesChanged);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// With a null or empty cache, the list is emptied, the controller's time is set to a
        /// one-tick TimeSpan and the control is hidden.
        /// </summary>
        private void UpdateDetails(MetadataCache selectedCache)
        {
            comboBox1.Items.Clear();

            if (selectedCache == null || selectedCache.IsEmpty)
            {
                controller.SelectedTime = new TimeSpan(1);
                this.Visible = false;
                return;
            }

            ArrayList times = new ArrayList(selectedCache.CacheMetadata.Count);

            foreach (CatalogueMetadata metadata in selectedCache.CacheMetadata.Values)
            {
                // TimeOfDay keeps the seconds, so Contains below needs an exact match; equal times
                // from different runs are not merged.
                times.Add(metadata.JobRunTime.TimeOfDay);
            }



            comboBox1.Items.AddRange(times.ToArray());

            if (comboBox1.Items.Count > 0)
            {
                if (controller != null)
                {
                    if (times.Contains(controller.SelectedTime))
                    {
                        comboBox1.SelectedItem = controller.SelectedTime;
                    }
                    else
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBox1.SelectedIndex = 0;
                }
            }

            // Hidden when only one time exists; that time is still selected and reported.
            this.Visible = comboBox1.Items.Count > 1;
        }

        #endregion

        #region Generated Code

        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(42, 0);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(134, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Time:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.comboBox1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(277, 23);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // TimeSelector
            // 
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "TimeSelector";
            this.Size = new System.Drawing.Size(277, 23);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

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

        #endregion

        #region Event Handling

        /// <summary>
        /// Marshals to the UI thread, then refills the list. ChangeRequired compares the displayed
        /// text, so it is set when the formatted selection changes, for example from 09:00 to 10:30
        /// after 09:00 drops out of the list.
        /// </summary>
        private void controller_AvailableTimesChanged(object sender, ChangeRequiredEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ChangeRequiredEventArgs.ChangeRequiredEventHandler(controller_AvailableTimesChanged), sender, args);
                return;
            }

            string originalText = this.comboBox1.Text;

            UpdateDetails(controller.CacheFilteredByJobNameAndDate);

            args.ChangeRequired = this.comboBox1.Text != originalText;
        }


        #endregion

        /// <summary>
        /// Any selected item that does not unbox to TimeSpan is reported as an
        /// ApplicationException.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TimeSpan selTime;
            try
            {
                selTime = (TimeSpan)comboBox1.SelectedItem;
            }
            catch
            {
                throw new ApplicationException("time selected in the time selector is not a TimeSpan");
            }
            controller.SelectedTime = selTime;
        }

    }

}
