/*
 * Shows the details of the backup selected in a SelectJobController as caption and value label
 * rows in a self-sizing two-column table. Setting Controller moves the SelectedBackupChanged
 * subscription from the old controller to the new one and redraws at once. Each later change event
 * is brought to the UI thread and redraws again. The whole control hides itself when there is no
 * controller, no available backup, or no catalogue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.BackupSelection
{
    /// <summary>
    /// The selected backup's job, run time, label, medium and location. Hidden while no backup is
    /// selected.
    /// </summary>
    public class BackupDetailsControl : UserControl
    {
        [LocalizedSetting]
        private static string lsJob = "Job:";
        [LocalizedSetting]
        private static string lsRunTime = "Run time:";
        [LocalizedSetting]
        private static string lsLabel = "Label:";
        [LocalizedSetting]
        private static string lsMedium = "Medium:";
        [LocalizedSetting]
        private static string lsLocation = "Location:";

        private TableLayoutPanel detailsTable;
        private Label jobLabel;
        private Label runTimeLabel;
        private Label labelLabel;
        private Label mediumLabel;
        private Label locationLabel;
        /// <summary>
        /// This is set only through the Controller setter, which also keeps the event subscription
        /// in step with it.
        /// </summary>
        private SelectJobController controller;

        static BackupDetailsControl()
        {
            LocalizedSettings.Load(typeof(BackupDetailsControl));
        }

        public BackupDetailsControl()
        {
            detailsTable = new TableLayoutPanel();
            detailsTable.AutoSize = true;
            detailsTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            detailsTable.ColumnCount = 2;
            jobLabel = AddRow(lsJob);
            runTimeLabel = AddRow(lsRunTime);
            labelLabel = AddRow(lsLabel);
            mediumLabel = AddRow(lsMedium);
            locationLabel = AddRow(lsLocation);
            Controls.Add(detailsTable);
        }

        /// <summary>
        /// The controller whose selected backup is shown.
        /// </summary>
        public SelectJobController Controller
        {
            set
            {
                if (controller != null)
                {
                    // The old controller is unsubscribed first, so a replaced controller no longer
                    // redraws this control.
                    controller.SelectedBackupChanged -= new EventHandler(controller_SelectedBackupChanged);
                }
                controller = value;
                if (controller != null)
                {
                    controller.SelectedBackupChanged += new EventHandler(controller_SelectedBackupChanged);
                }
                // The details are redrawn at once, so they match the new controller without
                // waiting for its next event.
                ShowDetails();
            }
        }

        /// <summary>
        /// Each call places its labels in row RowCount and then raises it, so the five calls fill
        /// rows 0 to 4. The 150 px maximum width makes long auto-sized values wrap onto more lines.
        /// </summary>
        private Label AddRow(string caption)
        {
            Label captionLabel = new Label();
            captionLabel.AutoSize = true;
            captionLabel.ForeColor = Color.DarkBlue;
            captionLabel.Text = caption;
            Label valueLabel = new Label();
            valueLabel.AutoSize = true;
            valueLabel.MaximumSize = new Size(150, 0);
            detailsTable.Controls.Add(captionLabel, 0, detailsTable.RowCount);
            detailsTable.Controls.Add(valueLabel, 1, detailsTable.RowCount);
            detailsTable.RowCount++;
            return valueLabel;
        }

        private void ShowDetails()
        {
            // FileCatalogue is read only when BackupAvailable is true.
            FileCatalogue catalogue = controller == null || !controller.BackupAvailable ? null : controller.FileCatalogue;
            Visible = catalogue != null;
            if (catalogue == null)
            {
                return;
            }
            jobLabel.Text = catalogue.JobName;
            // The "f" format gives the long date with a short time in the current culture.
            runTimeLabel.Text = catalogue.catalogueMetadata.JobRunTime.ToString("f");
            labelLabel.Text = catalogue.Label;
            mediumLabel.Text = catalogue.catalogueMetadata.Medium.ToString();
            locationLabel.Text = Convert.ToString(catalogue.BackupLocation);
        }

        private void controller_SelectedBackupChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the thread that raised the event waits until the
                // details are redrawn.
                Invoke(new EventHandler(controller_SelectedBackupChanged), sender, e);
                return;
            }
            ShowDetails();
        }
    }
}
