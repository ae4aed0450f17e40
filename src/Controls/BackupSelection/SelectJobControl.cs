/*
 * Presents a backup job picker above a calendar, a time selector and a details panel, and passes
 * the user's choices to a shared SelectJobController. Assigning Controller hands that same
 * controller to the child controls and subscribes to its job-name change event. That event's
 * handler rebuilds the combo box and reports whether the shown selection changed. Picking a combo
 * item writes the name back to the controller. While the calendar is disabled, it is hidden behind
 * a picture box that paints a faded snapshot of it, taken lazily and discarded each time the
 * calendar is disabled again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using WelmeVio.Globalization;
using WelmeVio.SupportedApplications;
using WelmeVio.Windows.Forms.Components;

namespace ZalreRa.Controls.BackupSelection
{
	/// <summary>
	/// This custom control is the selection panel for backups on the left hand size of the UI. 
	/// </summary>
    public class SelectJobControl : UserControl
    {
        private DateSelector dateSelectionCalendar;
        private System.Windows.Forms.Label jobSelectionLabel;
        private System.Windows.Forms.ComboBox jobSelectionComboBox;
        private BackupDetailsControl backupDetailsControl1;
        private TimeSelector timeSelector1;
        private PictureBox calendarVistaDisabledPictureBox;
        private Panel calendarPanel;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel1;
        private CortexButton showYearButton;
        /// <summary>
        /// Null until Controller is set; RefreshJobNames, SelectJob and the combo handler all read
        /// it.
        /// </summary>
        private SelectJobController controller;
        private IContainer components;

        /// <summary>
        /// Shown as the only combo item when there are no job names; the combo handler compares
        /// against this text so it is never sent to the controller as a job name.
        /// </summary>
        [LocalizedSetting]
        private static string lsNoJobNamesAvailable = "[No backups loaded]";
        
        
        /// <summary>
        /// Creates a new select job control
        /// </summary>
        public SelectJobControl()
        {
            InitializeComponent();
            LocalizedSettings.LocalizeControl(this, typeof(SelectJobControl));

            // The designer leaves the list empty, so the placeholder is added and selected before
            // any controller is attached.
            jobSelectionComboBox.Items.Add(lsNoJobNamesAvailable);
            jobSelectionComboBox.SelectedIndex = 0;
            if (WindowsInfo.Instance.PreVista)
            {
                // Replaces the designer margin of (0, 7, 0, 0) with wider sides, top and bottom
                // when the PreVista flag is set.
                calendarPanel.Margin = new Padding(18, 8, 18, 3);
            }
            // The calendar starts disabled in the designer, so this first call shows the picture
            // box in its place.
            SetCalendarEnabled();
        }
        [TargetedLocalizedSetting(new[] { "showYearButton", "Text" })]
        private static string lsShowYearButtonText = "Show year";
        [TargetedLocalizedSetting(new[] { "jobSelectionLabel", "Text" })]
        private static string lsJobSelectionLabelText = "Select a backup to browse:";
        /// <summary>
        /// The controller we are connected too (optional, it can be null)
        /// </summary>
        /// <value>
        /// The select job controller
        /// </value>
        [DefaultValue(null)]
        public SelectJobController Controller
		{
			get {return controller;}
			set
			{
				controller = value;
				if (controller!=null)
				{
					dateSelectionCalendar.Controller= value;
					timeSelector1.Controller = value;
					backupDetailsControl1.Controller = value;
					// The subscription is only made when a non-null controller is assigned.
					controller.AvailableJobNamesChanged+= controller_AvailableJobNamesChanged;
				}
			}
		}
        /// <summary>
        /// Select Job that matches the name and at the ruentime
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="runTime"></param>
        public void SelectJob(string jobName, DateTime runTime)
        {
            // Assigning the item raises SelectedIndexChanged, which sets the controller's
            // SelectedJobName before the date and time are set; Controller must not be null here.
            jobSelectionComboBox.SelectedItem = jobName;
            Controller.SelectedDate = runTime;
            Controller.SelectedTime = runTime.TimeOfDay;
			// Moves the calendar display itself to the run date, separately from the value stored
			// in the controller.
			dateSelectionCalendar.SetSelectedDate(runTime);
		}

		/// <summary>
		/// Load the job names from the controller
		/// </summary>
		private void RefreshJobNames()
		{
			// After clearing, the list is rebuilt in a fixed order: the SELECT_JOB entry first,
			// then the controller's names.
			jobSelectionComboBox.Items.Clear();
			if (controller.JobNames.Length == 0)
			{
				jobSelectionComboBox.Items.Add(lsNoJobNamesAvailable);
				jobSelectionComboBox.SelectedItem = lsNoJobNamesAvailable;
				return;
			}
			else
			{
				// SELECT_JOB is the fallback selection when the controller's current job is not in
				// the rebuilt list.
				jobSelectionComboBox.Items.Add(SelectJobController.SELECT_JOB);
			}
      if(controller.JobNames != null)
      {
        jobSelectionComboBox.Items.AddRange(controller.JobNames);
      }
            
			if (controller!=null)
			{
				// Example: with names {"A", "B"} and SelectedJobName "C", the match fails and
				// SELECT_JOB is selected instead.
				if (JobSelectionComboBoxContains(controller.SelectedJobName))
				{
					jobSelectionComboBox.SelectedItem = controller.SelectedJobName;
				}
				else
				{
					jobSelectionComboBox.SelectedItem = SelectJobController.SELECT_JOB;
				}
			}
		}

		/// <summary>
		/// Check if job selection  option present in combo box
		/// </summary>
		/// <param name="jobName">The job name to search.</param>
		/// <returns></returns>
		private bool JobSelectionComboBoxContains(string jobName)
		{
			foreach (object item in jobSelectionComboBox.Items)
			{
				// Compares display strings with ordinal equality, so names differing only in case
				// count as different.
				if (item.ToString() == jobName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The cached snapshot and colour attributes are owned by this control and are released
			// here along with the designer components.
			if (disposing && disabledBitmap != null)
				disabledBitmap.Dispose();
			if (disposing && imageAttributes != null)
				imageAttributes.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectJobControl));
            this.jobSelectionLabel = new System.Windows.Forms.Label();
            this.jobSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.calendarPanel = new System.Windows.Forms.Panel();
            this.dateSelectionCalendar = new ZalreRa.Controls.BackupSelection.DateSelector();
            this.calendarVistaDisabledPictureBox = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.showYearButton = new WelmeVio.Windows.Forms.Components.CortexButton();
            this.timeSelector1 = new ZalreRa.Controls.BackupSelection.TimeSelector();
            this.backupDetailsControl1 = new ZalreRa.Controls.BackupSelection.BackupDetailsControl();
            this.calendarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calendarVistaDisabledPictureBox)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // jobSelectionLabel
            // 
            this.jobSelectionLabel.AutoSize = true;
            this.jobSelectionLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jobSelectionLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.jobSelectionLabel.Location = new System.Drawing.Point(1, 9);
            this.jobSelectionLabel.Margin = new System.Windows.Forms.Padding(1, 9, 3, 3);
            this.jobSelectionLabel.Name = "jobSelectionLabel";
            this.jobSelectionLabel.Size = new System.Drawing.Size(158, 14);
            this.jobSelectionLabel.TabIndex = 1;
            this.jobSelectionLabel.Text = "Select a backup to browse:";
            // 
            // jobSelectionComboBox
            // 
            this.jobSelectionComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.jobSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jobSelectionComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jobSelectionComboBox.FormattingEnabled = true;
            this.jobSelectionComboBox.ItemHeight = 13;
            this.jobSelectionComboBox.Location = new System.Drawing.Point(1, 29);
            this.jobSelectionComboBox.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.jobSelectionComboBox.Name = "jobSelectionComboBox";
            this.jobSelectionComboBox.Size = new System.Drawing.Size(228, 21);
            this.jobSelectionComboBox.TabIndex = 2;
            this.jobSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.jobSelectionComboBox_SelectedIndexChanged);
            // 
            // calendarPanel
            // 
            this.calendarPanel.AutoSize = true;
            this.calendarPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.calendarPanel.Controls.Add(this.dateSelectionCalendar);
            this.calendarPanel.Controls.Add(this.calendarVistaDisabledPictureBox);
            this.calendarPanel.Location = new System.Drawing.Point(0, 57);
            this.calendarPanel.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.calendarPanel.Name = "calendarPanel";
            this.calendarPanel.Size = new System.Drawing.Size(230, 315);
            this.calendarPanel.TabIndex = 1;
            // 
            // dateSelectionCalendar
            // 
            this.dateSelectionCalendar.BackColor = System.Drawing.Color.White;
            this.dateSelectionCalendar.CalendarDimensions = new System.Drawing.Size(1, 2);
            this.dateSelectionCalendar.Enabled = false;
            this.dateSelectionCalendar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateSelectionCalendar.ForeColor = System.Drawing.Color.Black;
            this.dateSelectionCalendar.Location = new System.Drawing.Point(0, 0);
            this.dateSelectionCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.dateSelectionCalendar.MaxSelectionCount = 1;
            this.dateSelectionCalendar.Name = "dateSelectionCalendar";
            this.dateSelectionCalendar.ScrollChange = 1;
            this.dateSelectionCalendar.ShowToday = false;
            this.dateSelectionCalendar.ShowTodayCircle = false;
            this.dateSelectionCalendar.TabIndex = 3;
            this.dateSelectionCalendar.TitleBackColor = System.Drawing.Color.LightSteelBlue;
            this.dateSelectionCalendar.TitleForeColor = System.Drawing.Color.Black;
            this.dateSelectionCalendar.EnabledChanged += new System.EventHandler(this.dateSelectionCalendar_EnabledChanged);
            // 
            // calendarVistaDisabledPictureBox
            // 
            this.calendarVistaDisabledPictureBox.Location = new System.Drawing.Point(0, 0);
            this.calendarVistaDisabledPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.calendarVistaDisabledPictureBox.Name = "calendarVistaDisabledPictureBox";
            this.calendarVistaDisabledPictureBox.Size = new System.Drawing.Size(230, 315);
            this.calendarVistaDisabledPictureBox.TabIndex = 1;
            this.calendarVistaDisabledPictureBox.TabStop = false;
            this.calendarVistaDisabledPictureBox.Visible = false;
            this.calendarVistaDisabledPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.calendarVistaDisabledPictureBox_Paint);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.jobSelectionLabel);
            this.flowLayoutPanel1.Controls.Add(this.jobSelectionComboBox);
            this.flowLayoutPanel1.Controls.Add(this.calendarPanel);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.timeSelector1);
            this.flowLayoutPanel1.Controls.Add(this.backupDetailsControl1);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(230, 528);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.showYearButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 372);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 25);
            this.panel1.TabIndex = 5;
            this.panel1.Visible = false;
            // 
            // showYearButton
            // 
            this.showYearButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.showYearButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.showYearButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.showYearButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showYearButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.showYearButton.Image = ((System.Drawing.Image)(resources.GetObject("showYearButton.Image")));
            this.showYearButton.Location = new System.Drawing.Point(65, 0);
            this.showYearButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.showYearButton.Name = "showYearButton";
            this.showYearButton.Size = new System.Drawing.Size(100, 25);
            this.showYearButton.TabIndex = 0;
            this.showYearButton.Text = "Show year";
            this.showYearButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.showYearButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.showYearButton.UseVisualStyleBackColor = true;
            this.showYearButton.Visible = false;
            this.showYearButton.Click += new System.EventHandler(this.showYearButton_Click);
            // 
            // timeSelector1
            // 
            this.timeSelector1.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeSelector1.Location = new System.Drawing.Point(3, 406);
            this.timeSelector1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.timeSelector1.Name = "timeSelector1";
            this.timeSelector1.Size = new System.Drawing.Size(224, 23);
            this.timeSelector1.TabIndex = 4;
            this.timeSelector1.Visible = false;
            // 
            // backupDetailsControl1
            // 
            this.backupDetailsControl1.AutoSize = true;
            this.backupDetailsControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backupDetailsControl1.BackColor = System.Drawing.Color.White;
            this.backupDetailsControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.backupDetailsControl1.Location = new System.Drawing.Point(1, 447);
            this.backupDetailsControl1.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.backupDetailsControl1.Name = "backupDetailsControl1";
            this.backupDetailsControl1.Size = new System.Drawing.Size(228, 78);
            this.backupDetailsControl1.TabIndex = 0;
            this.backupDetailsControl1.Visible = false;
            // 
            // SelectJobControl
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SelectJobControl";
            this.Size = new System.Drawing.Size(230, 528);
            this.calendarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calendarVistaDisabledPictureBox)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Event handler for controllers job selection change event.
		/// Refreshes the job names in our combo box.
		/// </summary>
		private void controller_AvailableJobNamesChanged(object sender, ChangeRequiredEventArgs args)
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks until the handler has run on the UI thread, so ChangeRequired is
				// set before the raising code reads it.
				this.Invoke(new ChangeRequiredEventArgs.ChangeRequiredEventHandler(controller_AvailableJobNamesChanged), new object[] { sender, args });
				return;
			}
			string prevJobName = jobSelectionComboBox.Text;
      
      RefreshJobNames();

      // Example: "Nightly" is shown, and the refreshed list lacks it, so the combo now shows the
      // SELECT_JOB text and ChangeRequired becomes true; unchanged text leaves it false.
      args.ChangeRequired = (jobSelectionComboBox.Text != prevJobName);
		}

		/// <summary>
		/// Sets selected job name in the controller.
		/// </summary>
		private void jobSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The placeholder shown when no backups are loaded names no job, so it is not passed on.
			if (controller != null && jobSelectionComboBox.SelectedItem.ToString() != lsNoJobNamesAvailable)
			{
				// Selecting the SELECT_JOB entry passes that entry through as the selected job
				// name as well.
				controller.SelectedJobName = jobSelectionComboBox.SelectedItem.ToString();
			}
		}
		#endregion

		#region Calendar Disabled picture creation

        private ImageAttributes imageAttributes;

		/// <summary>
		/// Builds the attributes once and caches them in imageAttributes, where both painting and
		/// Dispose find them.
		/// </summary>
		private ImageAttributes GetImageAttributes()
		{
			if (imageAttributes!=null) return imageAttributes;
			// Create a color matrix object  
			ColorMatrix matrix = new ColorMatrix(new float[][]  
				{   
					new float[] {1, 0, 0, 0, 0},  
					new float[] {0, 1, 0, 0, 0},  
					new float[] {0, 0, 1, 0, 0},  
					new float[] {0, 0, 0, 0.6f, 0},  
					new float[] {0, 0, 0, 0, 1}});  
			// The matrix keeps red, green and blue unchanged and multiplies alpha by 0.6. An
			// opaque pixel (alpha 255) is therefore drawn at alpha 153, which fades the image.
			ImageAttributes attributes = new ImageAttributes();  
			attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);  	
			imageAttributes=attributes;
			return attributes;
		}

        private Bitmap disabledBitmap;

		/// <summary>
		/// Create and cache disabled version of the calendar.
		/// </summary>
		private Image GetDisabledCalendarImage()
		{
			if (imageAttributes==null) imageAttributes = GetImageAttributes();
			if (disabledBitmap==null)
			{
				// The snapshot is taken on the first paint after the calendar is disabled and reused
				// until it is disabled again. It is sized to this whole control, not just the calendar.
				disabledBitmap = new Bitmap(Width, Height);
				dateSelectionCalendar.DrawToBitmap(disabledBitmap, ClientRectangle);
			}
			return disabledBitmap;
		}

		/// <summary>
		/// Change between our calendar and the disabled
		/// version of the calendar based on the calendar
		/// enabled state.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dateSelectionCalendar_EnabledChanged(object sender, EventArgs e)
		{
			SetCalendarEnabled();
		}

		/// <summary>
		/// Trigger the repaint of the disabled canlendar.
		/// </summary>
		private void SetCalendarEnabled()
		{
			if (!dateSelectionCalendar.Enabled)
			{
				// The calendar may have changed while enabled, so the next paint takes a new snapshot.
				if (disabledBitmap != null)
					disabledBitmap.Dispose();
				disabledBitmap = null;
				// Both controls sit at (0, 0) in calendarPanel, so BringToFront puts the picture
				// box over the calendar's spot while the calendar itself is hidden.
				calendarVistaDisabledPictureBox.Visible = true;
				calendarVistaDisabledPictureBox.BringToFront();
				dateSelectionCalendar.Visible = false;
			}
			else
			{
				dateSelectionCalendar.Visible = true;
				dateSelectionCalendar.BringToFront();
				calendarVistaDisabledPictureBox.Visible = false;
			}
		}
		
		/// <summary>
		/// Paint the vista calendar disabled image.
		/// </summary>
		private void calendarVistaDisabledPictureBox_Paint(object sender, PaintEventArgs e)
		{
			if (!dateSelectionCalendar.Enabled)
			{
				Image disabled = GetDisabledCalendarImage();
				// Sizing the picture box to the calendar makes it cover exactly the area the
				// calendar occupied.
				calendarVistaDisabledPictureBox.Size = dateSelectionCalendar.Size;
				// Copies the top-left, calendar-sized region of the snapshot into the calendar's
				// client rectangle, with the faded alpha applied.
				e.Graphics.DrawImage(disabled, dateSelectionCalendar.ClientRectangle, 0,0, dateSelectionCalendar.Width, dateSelectionCalendar.Height, GraphicsUnit.Pixel, GetImageAttributes());
			}
		}
		#endregion

		/// <summary>
		/// Go to fullscreen year view for the calendar.
		/// </summary>
		private void showYearButton_Click(object sender, EventArgs e)
		{
			// panel1 and this button are created invisible, so this handler runs only once both
			// have been made visible.
			dateSelectionCalendar.ShowFullYearForm();
		}

	}
}
