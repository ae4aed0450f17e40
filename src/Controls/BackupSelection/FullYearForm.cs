/*
 * A modal dialog that shows a three-by-three grid of months, scrolling twelve months at a time,
 * with the given run dates in bold. Clicking a day stores it and closes the dialog with OK, after
 * which the caller reads SelectedDateTime.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WelmeVio;
using WelmeVio.Globalization;

namespace ZalreRa.Controls.BackupSelection
{
	public class FullYearForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MonthCalendar monthCalendar1;
		[TargetedLocalizedSetting("Text")]
		static string lsText = "BackupAssist - Restore";

		private DateTime selected;
		private DateTime[] availableDateTimes;
		[TargetedLocalizedSetting("checkBox1", "Text")]
		static string lsCheckBox1Text = "checkBox1";
		private System.Windows.Forms.CheckBox checkBox1;

		private System.ComponentModel.IContainer components;

		public FullYearForm()
		{
			InitializeComponent();
			LocalizedSettings.LocalizeControl(this, typeof(FullYearForm));
			// Runs after the designer settings and moves the upper limit to the last day of the
			// current year.
			monthCalendar1.MaxDate = new DateTime(DateTimeEx.Now.Year, 12, 31);
		}

		#region Public properties

		public DateTime SelectedDateTime
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
			}
		}

		/// <summary>
		/// The setter also bolds these dates in the calendar.
		/// </summary>
		public DateTime[] AvailableDateTimes
		{
			get
			{
				return availableDateTimes;
			}
			set
			{
				availableDateTimes = value;
				monthCalendar1.BoldedDates = value;
			}
		}
		#endregion

		#region Disposals and init

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.CalendarDimensions = new System.Drawing.Size(3, 3);
            this.monthCalendar1.Location = new System.Drawing.Point(0, 0);
            this.monthCalendar1.MaxDate = new System.DateTime(2009, 12, 31, 0, 0, 0, 0);
            this.monthCalendar1.MaxSelectionCount = 1;
            this.monthCalendar1.MinDate = new System.DateTime(1999, 1, 1, 0, 0, 0, 0);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.ScrollChange = 12;
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBox1.Location = new System.Drawing.Point(285, 490);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(77, 17);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // FullYearForm
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(687, 607);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.monthCalendar1);
            this.Name = "FullYearForm";
            this.Text = "BackupAssist - Restore";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		#endregion

		/// <summary>
		/// Setting DialogResult on a form shown with ShowDialog closes it, so a single click both
		/// records the day and ends the dialog.
		/// </summary>
		private void monthCalendar1_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			selected = monthCalendar1.SelectionStart;
			this.DialogResult = DialogResult.OK;
		}

	}
}
