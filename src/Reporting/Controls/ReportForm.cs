/*
 * Windows Forms window that shows one job's report: a coloured header with the result icon and
 * text, job name and start date, then a single-column table of report sections. The constructor
 * builds the designer controls, localizes them, stores the ReportSettings and fills everything
 * from it. LoadSections matches each SectionSettings to a known section by its Category string,
 * updating it or appending a new row. The reportSections list holds the process and
 * errors/warnings sections plus any added ones. The summary section gets the whole settings object
 * instead. Escape closes the window.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WelmeVio.Globalization;
using WelmeVio.Windows.Forms.BorderedPanels;
using WelmeVio.Custom;

#endregion

namespace ZalreRa.Reporting.Controls
{
    public class ReportForm : Form
    {
        #region Fields

        [IgnoreTargetedLocalizedSetting(new string[] {"Text"})]
        private static string lsText = "BackupAssist - Restore report";
        [TargetedLocalizedSettingAttribute(new string[] { "summarySectionControl", "Category" })]
        private static string lsSummarySectionControlCategory = "Restore summary";
        [TargetedLocalizedSettingAttribute(new string[] { "errorsWarningsSectionControl", "Category" })]
        private static string lsErrorsWarningsSectionControlCategory = "Errors and warnings";
        [IgnoreTargetedLocalizedSetting(new string[] { "processSectionControl", "Category" })]
        private static string lsProcessSectionControlCategory = "Snapshot";
        [TargetedLocalizedSettingAttribute(new string[] { "resultLabel", "Text" })]
        private static string lsResultLabelText = "Major warnings";
        [IgnoreTargetedLocalizedSetting(new string[] { "jobNameLabel", "Text" })]
        private static string lsJobNameLabelText = "Imaging job - Real";
        [IgnoreTargetedLocalizedSetting(new string[] { "dateLabel", "Text" })]
        private static string lsDateLabelText = "Tuesday 23rd June 2009 12:02am - from Rsync server";

        /// <summary>
        /// Lookup list for GetSectionByCategory. The summary section is never added, so a
        /// SectionSettings with its category would get a new row rather than update it.
        /// </summary>
        private List<IReportSection> reportSections = new List<IReportSection>();
        private SummarySection summarySectionControl;
        private ErrorsWarningsSection errorsWarningsSectionControl;
        private ReportSection processSectionControl;
        private ReportSettings setting;
        private int column3Left;
        private int column2Left;
        private BorderedPanel borderedPanel1;
        private Label resultLabel;
        private Label jobNameLabel;
        private Label dateLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel resultFlowLayoutPanel;
        private PictureBox resultPictureBox;
        private PictureBox mainLogo_pictureBox;
        private IContainer components;

        #endregion

        #region Constructors and destructors

        public ReportForm(ReportSettings setting)
        {
            // Must run first: the controls that localization, Category and the logo code touch are
            // null until it runs.
            InitializeComponent();

            // Localize form
            LocalizedSettings.LocalizeControl(this, typeof (ReportForm));

            // Runs after localization so the designer's category text is replaced.
            // GetSectionByCategory compares incoming settings against this value.
            this.processSectionControl.Category = ReportCategoryType.Process;

            this.setting = setting;

            // Each logo is assigned in turn, so the last one wins. An empty sequence leaves the
            // box hidden, as the designer set it.
            foreach (var item in CustomBuild.Instance.MainLogo)
            {
                this.mainLogo_pictureBox.Image = item;
                this.mainLogo_pictureBox.Visible = true;
            }

            // Needs this.setting assigned just above, since it reads the settings right away.
            this.ShowCurrentReport();
        }

        #endregion

        #region Public properties

        public int Column2Left
        {
            get { return this.column2Left; }
            set { this.column2Left = value; }
        }

        public int Column3Left
        {
            get { return this.column3Left; }
            set { this.column3Left = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Calling this again does not duplicate rows: sections added earlier are in
        /// reportSections, so a repeated category is found and updated instead.
        /// </summary>
        public void LoadMe()
        {
            // Asks for a size-24 image, whereas SetStatus uses GetImage's default.
            this.resultPictureBox.Image = this.setting.Result.GetImage(24);
            this.resultLabel.Text = this.setting.Result.ToString();
            this.jobNameLabel.Text = this.setting.JobName;
            // Long date, a space, then the time in the ShortTimeOnly format.
            this.dateLabel.Text = this.setting.StartDateTime.ToLongDateString() + " " +
                                  this.setting.StartDateTime.ToString(WelmeVio.DateTimeFormats.Formats.ShortTimeOnly);

            this.LoadSections();
        }

        #endregion

        #region Private methods

        private void ShowCurrentReport()
        {
            this.Cursor = Cursors.WaitCursor;

            // Registered before LoadMe so settings for these two categories update the designer
            // controls instead of adding duplicate rows.
            this.reportSections.Add(this.processSectionControl);
            this.reportSections.Add(this.errorsWarningsSectionControl);


            this.LoadMe();

            this.summarySectionControl.SetSetting(this.setting);

            // The title uses StartTimeString, not the formatting shown in dateLabel.
            this.Text = string.Format("{0} - {1}", this.setting.JobName, this.setting.StartTimeString);

            this.Cursor = Cursors.Default;
        }

        private void LoadSections()
        {
            foreach (SectionSettings sectionSetting in this.setting.SectionSettings)
            {
                // Settings are handled in list order, so appended rows appear in that order.
                IReportSection section = this.GetSectionByCategory(sectionSetting.Category);

                if (section == null)
                {
                    this.AddSection(sectionSetting);
                }
                else
                {
                    section.SetSettings(sectionSetting);
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first section whose Category equals the argument by ordinal
        /// string equality. Returns null when none match, which makes LoadSections append a
        /// section.
        /// </summary>
        private IReportSection GetSectionByCategory(string category)
        {
            foreach (IReportSection section in this.reportSections)
            {
                if (category == section.Category)
                {
                    return section;
                }
            }

            return null;
        }

        private void AddSection(SectionSettings sectionSetting)
        {
            // Same margins as the designer-placed sections, so new rows line up with them.
            var section = new ReportSection(sectionSetting) { Margin = new Padding(8, 3, 8, 3) };
            section.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.reportSections.Add(section);

            // Row index RowCount places the section after the designer's four rows. The panel
            // grows to hold it.
            this.tableLayoutPanel1.Controls.Add(section, 0, this.tableLayoutPanel1.RowCount);
            // Also turns the designer's fixed 20-pixel trailing row style into AutoSize, so every
            // row fits its content.
            foreach (RowStyle style in this.tableLayoutPanel1.RowStyles)
            {
                style.SizeType = SizeType.AutoSize;
            }
        }

        /// <summary>
        /// Updates only the header icon and text, with the default image size.
        /// </summary>
        private void SetStatus(Result result)
        {
            this.resultPictureBox.Image = result.GetImage();
            this.resultLabel.Text = result.ToString();
        }

        #endregion

        #region Override methods

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components. It may be null if none were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Generated Code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (ReportForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.borderedPanel1 = new BorderedPanel();
            this.mainLogo_pictureBox = new PictureBox();
            this.dateLabel = new Label();
            this.jobNameLabel = new Label();
            this.resultFlowLayoutPanel = new FlowLayoutPanel();
            this.resultLabel = new Label();
            this.resultPictureBox = new PictureBox();
            this.errorsWarningsSectionControl = new ErrorsWarningsSection();
            this.summarySectionControl = new SummarySection();
            this.processSectionControl = new ReportSection();
            this.tableLayoutPanel1.SuspendLayout();
            this.borderedPanel1.SuspendLayout();
            ((ISupportInitialize)(this.mainLogo_pictureBox)).BeginInit();
            this.resultFlowLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.borderedPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.errorsWarningsSectionControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.summarySectionControl, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.processSectionControl, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(684, 444);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // borderedPanel1
            // 
            this.borderedPanel1.BackColor = Color.DarkBlue;
            this.borderedPanel1.BorderColor = Color.Navy;
            this.borderedPanel1.Controls.Add(this.mainLogo_pictureBox);
            this.borderedPanel1.Controls.Add(this.dateLabel);
            this.borderedPanel1.Controls.Add(this.jobNameLabel);
            this.borderedPanel1.Controls.Add(this.resultFlowLayoutPanel);
            this.borderedPanel1.CornerHeightReduction = CornerReductionType.None;
            this.borderedPanel1.CornerRadius = 6;
            this.borderedPanel1.Dock = DockStyle.Top;
            this.borderedPanel1.FillClientArea = false;
            this.borderedPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.borderedPanel1.GradientColor1 = Color.Red;
            this.borderedPanel1.GradientColor2 = Color.Blue;
            this.borderedPanel1.GradientFill = false;
            this.borderedPanel1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.borderedPanel1.Location = new Point(3, 3);
            this.borderedPanel1.Name = "borderedPanel1";
            this.borderedPanel1.RectangleCorners = RectangleCorners.All;
            this.borderedPanel1.RectangleEdges = RectangleEdges.All;
            this.borderedPanel1.Size = new Size(678, 85);
            this.borderedPanel1.TabIndex = 0;
            // 
            // mainLogo_pictureBox
            // 
            this.mainLogo_pictureBox.BackColor = Color.Transparent;
            this.mainLogo_pictureBox.Location = new Point(528, 0);
            this.mainLogo_pictureBox.Name = "mainLogo_pictureBox";
            this.mainLogo_pictureBox.Size = new Size(150, 44);
            this.mainLogo_pictureBox.TabIndex = 4;
            this.mainLogo_pictureBox.TabStop = false;
            this.mainLogo_pictureBox.Visible = false;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.dateLabel.ForeColor = Color.White;
            this.dateLabel.Location = new Point(10, 19);
            this.dateLabel.Margin = new Padding(15, 0, 3, 0);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new Size(269, 13);
            this.dateLabel.TabIndex = 1;
            this.dateLabel.Text = "Tuesday 23rd June 2009 12:02am - from Rsync server";
            // 
            // jobNameLabel
            // 
            this.jobNameLabel.Font = new Font("Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.jobNameLabel.ForeColor = Color.White;
            this.jobNameLabel.Location = new Point(9, 32);
            this.jobNameLabel.Name = "jobNameLabel";
            this.jobNameLabel.Size = new Size(320, 50);
            this.jobNameLabel.TabIndex = 0;
            this.jobNameLabel.Text = "Imaging job - Real";
            this.jobNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // resultFlowLayoutPanel
            // 
            this.resultFlowLayoutPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.resultFlowLayoutPanel.Controls.Add(this.resultLabel);
            this.resultFlowLayoutPanel.Controls.Add(this.resultPictureBox);
            this.resultFlowLayoutPanel.FlowDirection = FlowDirection.RightToLeft;
            this.resultFlowLayoutPanel.Location = new Point(508, 47);
            this.resultFlowLayoutPanel.Name = "resultFlowLayoutPanel";
            this.resultFlowLayoutPanel.Size = new Size(170, 35);
            this.resultFlowLayoutPanel.TabIndex = 3;
            // 
            // resultLabel
            // 
            this.resultLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.resultLabel.AutoSize = true;
            this.resultLabel.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.resultLabel.ForeColor = Color.White;
            this.resultLabel.ImageAlign = ContentAlignment.MiddleLeft;
            this.resultLabel.Location = new Point(49, 8);
            this.resultLabel.Margin = new Padding(3, 8, 3, 0);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new Size(118, 19);
            this.resultLabel.TabIndex = 0;
            this.resultLabel.Text = "Major warnings";
            this.resultLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // resultPictureBox
            // 
            this.resultPictureBox.Location = new Point(20, 2);
            this.resultPictureBox.Margin = new Padding(3, 2, 0, 3);
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.Size = new Size(26, 30);
            this.resultPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.resultPictureBox.TabIndex = 2;
            this.resultPictureBox.TabStop = false;
            // 
            // errorsWarningsSectionControl
            // 
            this.errorsWarningsSectionControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.errorsWarningsSectionControl.AutoSize = true;
            this.errorsWarningsSectionControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.errorsWarningsSectionControl.Category = "Errors and warnings";
            this.errorsWarningsSectionControl.Location = new Point(8, 94);
            this.errorsWarningsSectionControl.Margin = new Padding(8, 3, 8, 3);
            this.errorsWarningsSectionControl.MinimumSize = new Size(300, 0);
            this.errorsWarningsSectionControl.Name = "errorsWarningsSectionControl";
            this.errorsWarningsSectionControl.Size = new Size(668, 54);
            this.errorsWarningsSectionControl.TabIndex = 3;
            // 
            // summarySectionControl
            // 
            this.summarySectionControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.summarySectionControl.Category = "Restore summary";
            this.summarySectionControl.Location = new Point(8, 154);
            this.summarySectionControl.Margin = new Padding(8, 3, 8, 3);
            this.summarySectionControl.Name = "summarySectionControl";
            this.summarySectionControl.Size = new Size(668, 220);
            this.summarySectionControl.TabIndex = 3;
            // 
            // processSectionControl
            // 
            this.processSectionControl.AutoSize = true;
            this.processSectionControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.processSectionControl.Category = "Snapshot";
            this.processSectionControl.Dock = DockStyle.Bottom;
            this.processSectionControl.Location = new Point(8, 380);
            this.processSectionControl.Margin = new Padding(8, 3, 8, 3);
            this.processSectionControl.MinimumSize = new Size(300, 20);
            this.processSectionControl.Name = "processSectionControl";
            this.processSectionControl.Size = new Size(668, 61);
            this.processSectionControl.TabIndex = 4;
            // 
            // ReportForm
            // 
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(684, 564);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ReportForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "BackupAssist - Restore report";
            this.KeyDown += new KeyEventHandler(this.ReportForm_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.borderedPanel1.ResumeLayout(false);
            this.borderedPanel1.PerformLayout();
            ((ISupportInitialize)(this.mainLogo_pictureBox)).EndInit();
            this.resultFlowLayoutPanel.ResumeLayout(false);
            this.resultFlowLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void ReportForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so this fires even when a child control
            // has focus.
            if(e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
