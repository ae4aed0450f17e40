/*
 * Runs the modal confirm-and-progress dialog for the single restore object held by a
 * ConfirmationController. The constructor reads the restore size once and builds the layout in
 * code. It also wires the destination control's events to SetDestination, which keeps the restore
 * object's AlternateDestination, the Restore button and the status text in step. A Restore click
 * subscribes to the restore object's four progress events and starts the controller; those events
 * arrive on a worker thread and reach the labels and bar through OnUiThread. RestoreCompleted
 * detaches the events, shows the report and, when needed, the reboot dialog, then closes the form;
 * a close attempted before that becomes an abort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.Activities;
using WelmeVio.Globalization;
using WelmeVio.Restore;
using WelmeVio.Restore.RestoreDestination;
using WelmeVio.Text;
using ZalreRa.Confirmation.Controls;
using ZalreRa.Reporting.Controls;
using ZalreRa.RestoreObjects;
using Path = WelmeVio.Traverser.Path;
using TaskOutcome = WelmeVio.Replicator.TreeReplicator.TaskOutcome;

namespace ZalreRa.Confirmation
{
    /// <summary>
    /// The restore confirmation dialog: what is restored (job, backup location, size), where to
    /// (AlternateDestinationControl) and with which options. Restore runs it through the
    /// controller with progress shown here; at the end the report is shown, then RebootForm when
    /// a restart is needed, and the dialog closes.
    /// </summary>
    public class ConfirmationForm : Form
    {
        [LocalizedSetting]
        static string lsText = "BackupAssist - Restore";
        [LocalizedSetting]
        static string lsTitle = "Confirm your restore";
        [LocalizedSetting]
        static string lsJob = "Backup:";
        [LocalizedSetting]
        static string lsBackupLocation = "Backup location:";
        [LocalizedSetting]
        static string lsSize = "Size:";
        [LocalizedSetting]
        static string lsOptions = "Options";
        [LocalizedSetting]
        static string lsProgress = "Progress";
        [LocalizedSetting]
        static string lsReady = "Ready to restore. Choose where the files go, then click Restore.";
        [LocalizedSetting]
        static string lsChooseFolder = "Type or browse to the folder to restore to.";
        [LocalizedSetting]
        static string lsRestore = "&Restore";
        [LocalizedSetting]
        static string lsCancel = "Cancel";
        [LocalizedSetting]
        static string lsAbort = "&Abort";
        [LocalizedSetting]
        static string lsAborting = "Aborting...";
        /// <summary>
        /// The LocalizedSettingVerification argument matches the placeholder count in the default
        /// text: one here, two for lsTaskEnded.
        /// </summary>
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsRestoringTask = "Restoring {0}";
        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        static string lsTaskEnded = "{0}: {1}";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsFinished = "Restore finished: {0}";

        private readonly ConfirmationController controller;
        private readonly IRestoreObject restoreObject;
        /// <summary>
        /// This is read once in the constructor and is the denominator for the progress bar.
        /// restoredSize sums the sizes from fileRestored and is reset on each Restore click.
        /// </summary>
        private readonly ulong restoreSize;
        private ulong restoredSize;
        /// <summary>
        /// This holds the last destination the destination control reported, and is null while none
        /// is chosen; restoreButton_Click refuses to start without it.
        /// </summary>
        private IRestoreDestination destination;

        private AlternateDestinationControl alternateDestinationControl;
        /// <summary>
        /// The combo box is looked up by name inside AlternateDestinationControl and may be null,
        /// so every use checks it first.
        /// </summary>
        private ComboBox destinationComboBox;
        private Control optionsControl;
        private Label statusLabel;
        private Label taskLabel;
        private ProgressBar progressBar;
        private Button restoreButton;
        private Button cancelButton;
        private Button abortButton;

        static ConfirmationForm()
        {
            LocalizedSettings.Load(typeof(ConfirmationForm));
        }

        public ConfirmationForm(ConfirmationController controller)
        {
            this.controller = controller;
            this.restoreObject = controller.RestoreObject;
            // The size must be known before InitializeComponent, which shows it formatted in the
            // details table.
            this.restoreSize = restoreObject.GetRestoreSize();

            InitializeComponent();

            controller.RestoreCompleted += controller_RestoreCompleted;
            alternateDestinationControl.DestinationChanged += alternateDestinationControl_DestinationChanged;
            // There is no combo box to follow when the destination control has none by that name.
            if (destinationComboBox != null)
                destinationComboBox.SelectedIndexChanged += destinationComboBox_SelectedIndexChanged;

            // The control picks its first destination type while it is built, before the handlers
            // above are attached, so that first choice is read here.
            if (destinationComboBox != null && destinationComboBox.SelectedIndex >= 0)
                SetDestination(alternateDestinationControl.SelectedDestination);
            else if (destinationComboBox != null && destinationComboBox.Items.Count > 0)
                destinationComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The sections are stacked by AddTop in the order they are added. content is added before
        /// buttons, so buttons is docked first at the bottom and content fills the height that is
        /// left.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            Text = lsText;
            Font = new Font("Tahoma", 8.25F);
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(460, 425);

            Panel content = new Panel();
            content.Dock = DockStyle.Fill;
            content.Padding = new Padding(12, 8, 12, 4);

            Label titleLabel = new Label();
            titleLabel.Name = "titleLabel";
            titleLabel.Text = lsTitle;
            titleLabel.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            titleLabel.ForeColor = Color.DarkBlue;
            titleLabel.Height = 30;
            AddTop(content, titleLabel);

            TableLayoutPanel details = new TableLayoutPanel();
            details.Name = "detailsTableLayoutPanel";
            details.ColumnCount = 2;
            details.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            details.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            details.AutoSize = true;
            details.Padding = new Padding(0, 0, 0, 8);
            AddDetail(details, "jobNameLabel", lsJob, restoreObject.JobName);
            AddDetail(details, "backupLocationLabel", lsBackupLocation, restoreObject.DestinationString);
            AddDetail(details, "sizeLabel", lsSize, SimpleByteSizeFormatter.FormatSize(restoreSize));
            AddTop(content, details);

            alternateDestinationControl = new AlternateDestinationControl(restoreObject);
            alternateDestinationControl.Name = "alternateDestinationControl";
            Control[] combos = alternateDestinationControl.Controls.Find("alternateDestinationComboBox", true);
            destinationComboBox = combos.Length > 0 ? combos[0] as ComboBox : null;
            AddTop(content, alternateDestinationControl);

            optionsControl = restoreObject.GetRestoreOptionsControl();
            GroupBox optionsGroupBox = new GroupBox();
            optionsGroupBox.Name = "optionsGroupBox";
            optionsGroupBox.Text = lsOptions;
            optionsGroupBox.Height = optionsControl.Height + 24;
            optionsControl.Dock = DockStyle.Fill;
            optionsGroupBox.Controls.Add(optionsControl);
            AddTop(content, Spacer());
            AddTop(content, optionsGroupBox);

            GroupBox progressGroupBox = new GroupBox();
            progressGroupBox.Name = "progressGroupBox";
            progressGroupBox.Text = lsProgress;
            progressGroupBox.Height = 92;
            statusLabel = new Label();
            statusLabel.Name = "statusLabel";
            statusLabel.AutoEllipsis = true;
            statusLabel.Dock = DockStyle.Top;
            statusLabel.Height = 20;
            statusLabel.Text = lsReady;
            taskLabel = new Label();
            taskLabel.Name = "taskLabel";
            taskLabel.AutoEllipsis = true;
            taskLabel.Dock = DockStyle.Top;
            taskLabel.Height = 20;
            progressBar = new ProgressBar();
            progressBar.Name = "progressBar";
            progressBar.Dock = DockStyle.Top;
            progressBar.Maximum = 1000;
            progressBar.Height = 18;
            progressGroupBox.Controls.Add(progressBar);
            progressGroupBox.Controls.Add(taskLabel);
            progressGroupBox.Controls.Add(statusLabel);
            AddTop(content, Spacer());
            AddTop(content, progressGroupBox);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Name = "buttonsFlowLayoutPanel";
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            buttons.Padding = new Padding(8, 6, 8, 6);
            buttons.BackColor = Color.WhiteSmoke;
            cancelButton = NewButton("cancelButton", lsCancel);
            cancelButton.Click += cancelButton_Click;
            abortButton = NewButton("abortButton", lsAbort);
            abortButton.Enabled = false;
            abortButton.Click += abortButton_Click;
            restoreButton = NewButton("restoreButton", lsRestore);
            restoreButton.Enabled = false;
            restoreButton.Click += restoreButton_Click;
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(abortButton);
            buttons.Controls.Add(restoreButton);

            Controls.Add(content);
            Controls.Add(buttons);
            AcceptButton = restoreButton;
            CancelButton = cancelButton;

            ResumeLayout(false);
        }

        /// <summary>
        /// Docks control at the top, below the controls added before it.
        /// </summary>
        private static void AddTop(Control parent, Control control)
        {
            control.Dock = DockStyle.Top;
            parent.Controls.Add(control);
            // BringToFront moves the control to index 0 of its parent's Controls. Docking runs
            // from the last index to the first, so this control is docked after every earlier Top
            // sibling, which puts it beneath them.
            control.BringToFront();
        }

        private static Control Spacer()
        {
            Panel spacer = new Panel();
            // This is an empty 6 px gap between two docked groups.
            spacer.Height = 6;
            return spacer;
        }

        private static void AddDetail(TableLayoutPanel table, string name, string caption, string value)
        {
            Label captionLabel = new Label();
            captionLabel.Text = caption;
            captionLabel.AutoSize = true;
            captionLabel.ForeColor = Color.DarkBlue;
            captionLabel.Margin = new Padding(0, 3, 8, 3);

            Label valueLabel = new Label();
            valueLabel.Name = name;
            valueLabel.Text = value;
            valueLabel.AutoSize = true;
            valueLabel.Margin = new Padding(0, 3, 0, 3);

            // RowCount is raised before the labels are placed, so the new row's index is RowCount
            // - 1. On the third call, for example, RowCount goes from 2 to 3 and both labels land
            // in row 2.
            table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(captionLabel, 0, table.RowCount - 1);
            table.Controls.Add(valueLabel, 1, table.RowCount - 1);
        }

        private static Button NewButton(string name, string text)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.AutoSize = true;
            button.MinimumSize = new Size(80, 25);
            button.UseVisualStyleBackColor = true;
            return button;
        }

        /// <summary>
        /// The destination chosen now goes to the restore object. Restore is possible once there
        /// is one (another folder needs a folder typed first).
        /// </summary>
        private void SetDestination(IRestoreDestination value)
        {
            destination = value;
            // A null destination leaves the restore object's earlier AlternateDestination in
            // place; only the field, the button and the status text show that none is chosen.
            if (value != null)
                restoreObject.AlternateDestination = value;

            // While a restore runs, the buttons and status text belong to its progress, so a
            // destination change does not re-enable Restore or overwrite what the restore shows.
            if (!controller.Running)
            {
                restoreButton.Enabled = value != null;
                statusLabel.Text = value != null ? lsReady : lsChooseFolder;
            }
        }

        private void alternateDestinationControl_DestinationChanged(object sender, RestoreDestinationChangedEventArgs e)
        {
            SetDestination(e.Destination);
        }

        /// <summary>
        /// Runs after the AlternateDestinationControl's own handler has shown the new type's
        /// control, so its destination (none yet for an empty folder box) is read here.
        /// </summary>
        private void destinationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetDestination(alternateDestinationControl.SelectedDestination);
        }

        private void restoreButton_Click(object sender, EventArgs e)
        {
            // A second start is refused, for example through the Enter key, since restoreButton is
            // the AcceptButton.
            if (destination == null || controller.Running)
                return;

            restoreObject.AlternateDestination = destination;

            // Every input is locked for the run, and Cancel is disabled, so Abort is the only way
            // out until RestoreCompleted.
            alternateDestinationControl.Enabled = false;
            optionsControl.Enabled = false;
            restoreButton.Enabled = false;
            cancelButton.Enabled = false;
            abortButton.Enabled = true;
            restoredSize = 0;
            progressBar.Value = 0;

            // These handlers are added per run and removed in controller_RestoreCompleted.
            restoreObject.progressUpdate += restoreObject_progressUpdate;
            restoreObject.startTask += restoreObject_startTask;
            restoreObject.endTask += restoreObject_endTask;
            restoreObject.fileRestored += restoreObject_fileRestored;

            controller.Owner = this;
            controller.StartRestore();
        }

        private void abortButton_Click(object sender, EventArgs e)
        {
            // Disabling the button first means the abort is requested once; OnFormClosing checks
            // this flag before requesting it itself.
            abortButton.Enabled = false;
            statusLabel.Text = lsAborting;
            controller.Abort();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing while the restore runs aborts it; the dialog closes when it is over.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (controller.Running)
            {
                // The dialog stays open. The Close call in controller_RestoreCompleted closes it
                // later, provided Running is false by then.
                e.Cancel = true;
                if (abortButton.Enabled)
                    abortButton_Click(this, EventArgs.Empty);
                return;
            }

            base.OnFormClosing(e);
        }

        private void controller_RestoreCompleted(object sender, EventArgs e)
        {
            // The events are detached first, so none of them can update the labels while the
            // report and reboot dialogs are shown.
            restoreObject.progressUpdate -= restoreObject_progressUpdate;
            restoreObject.startTask -= restoreObject_startTask;
            restoreObject.endTask -= restoreObject_endTask;
            restoreObject.fileRestored -= restoreObject_fileRestored;

            abortButton.Enabled = false;
            statusLabel.Text = string.Format(lsFinished, LocalizedEnums.ToString(restoreObject.Result));

            // Both dialogs are modal and owned by this form, so Close runs only after the user has
            // dismissed them.
            using (ReportForm reportForm = new ReportForm(controller.Report))
            {
                reportForm.ShowDialog(this);
            }

            if (restoreObject.RebootRequired)
            {
                using (RebootForm rebootForm = new RebootForm())
                {
                    rebootForm.ShowDialog(this);
                }
            }

            Close();
        }

        /// <summary>
        /// The restore's events come from its worker thread; each is shown on this form's thread.
        /// </summary>
        private void OnUiThread(MethodInvoker action)
        {
            // Events that arrive after the form is disposed are dropped, so nothing is posted to a
            // disposed control.
            if (IsDisposed)
                return;

            // BeginInvoke does not wait, so the restore's worker thread is never held up by
            // drawing.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        private void restoreObject_progressUpdate(object sender, ProgressEventArgs args)
        {
            OnUiThread(delegate { statusLabel.Text = args.Text; });
        }

        private void restoreObject_startTask(RestoreTask task)
        {
            OnUiThread(delegate { taskLabel.Text = string.Format(lsRestoringTask, task.Key); });
        }

        private void restoreObject_endTask(RestoreTask task, TaskOutcome outcome)
        {
            OnUiThread(delegate { taskLabel.Text = string.Format(lsTaskEnded, task.Key, LocalizedEnums.ToString(outcome)); });
        }

        private void restoreObject_fileRestored(Path path, ulong size)
        {
            OnUiThread(delegate
            {
                // The sum is only changed inside the delegate, on the UI thread, so no two threads
                // touch restoredSize.
                restoredSize += size;
                taskLabel.Text = path.LogicalPath;
                // The bar runs from 0 to 1000. For example, 1,000,000 of 4,000,000 bytes gives
                // 1,000,000 * 1000 / 4,000,000 = 250. Math.Min caps it at 1000 when more bytes
                // arrive than expected, and a size of 0 fills the bar at once.
                progressBar.Value = restoreSize == 0 ? progressBar.Maximum
                    : (int)Math.Min((ulong)progressBar.Maximum, restoredSize * (ulong)progressBar.Maximum / restoreSize);
            });
        }
    }
}
