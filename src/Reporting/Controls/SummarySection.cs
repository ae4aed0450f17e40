/*
 * Shows a titled, bordered three-column table summarizing a report: fixed rows for job, start time
 * and overall result, then one row per section that has a result. SetSetting fills the fixed
 * labels, then removes and disposes the section rows it built last time and rebuilds them through
 * AddSectionRow inside one SuspendLayout/ResumeLayout pair. The constructor applies the localized
 * strings after the designer code, and setting Category later overrides the panel title.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.BA.Images;
using WelmeVio.Globalization;
using WelmeVio.Windows.Forms.BorderedPanels;

namespace ZalreRa.Reporting.Controls
{
    /// <summary>
    /// The summary of a whole report: job, start date and time, overall result, and one line per
    /// section that has a result. It is not an IReportSection: ReportForm gives it the whole
    /// ReportSettings through SetSetting.
    /// </summary>
    public class SummarySection : UserControl
    {
        #region Localized settings

        /// <summary>
        /// The first argument matches the Name given to the control in InitializeComponent, and the
        /// second is the property whose text it supplies.
        /// </summary>
        [TargetedLocalizedSetting("borderedPanelWithTitle", "Title")]
        private static string lsBorderedPanelWithTitleTitle = "Restore summary";

        [TargetedLocalizedSetting("jobTitleLabel", "Text")]
        private static string lsJobTitleLabelText = "Job:";

        [TargetedLocalizedSetting("startTitleLabel", "Text")]
        private static string lsStartTitleLabelText = "Started:";

        [TargetedLocalizedSetting("resultTitleLabel", "Text")]
        private static string lsResultTitleLabelText = "Result:";

        #endregion

        // The first three rows (job, start, result) are fixed; section rows follow them.
        private const int FixedRowCount = 3;

        private string category = "Restore summary";
        private ReportSettings setting;
        /// <summary>
        /// Holds three controls per section row (category label, icon, result text), so the next
        /// SetSetting call can take exactly those out of the table.
        /// </summary>
        private readonly List<Control> sectionRowControls = new List<Control>();

        private BorderedPanelWithTitle borderedPanelWithTitle;
        private TableLayoutPanel tableLayoutPanel1;
        private Label jobTitleLabel;
        private Label jobNameLabel;
        private Label startTitleLabel;
        private Label startLabel;
        private Label resultTitleLabel;
        private PictureBox resultPictureBox;
        private Label resultLabel;
        private IContainer components;

        public SummarySection()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized strings replace the designer's text.
            LocalizedSettings.LocalizeControl(this, typeof(SummarySection));
        }

        /// <summary>
        /// Also the title of the panel.
        /// </summary>
        public string Category
        {
            get { return this.category; }
            set
            {
                this.category = value;
                this.borderedPanelWithTitle.Title = value;
            }
        }

        /// <summary>
        /// Shows the settings' job, start and overall result, and replaces any section lines shown
        /// before with one line per section whose result is not NONE.
        /// </summary>
        public void SetSetting(ReportSettings setting)
        {
            this.setting = setting;

            this.jobNameLabel.Text = setting.JobName;
            this.startLabel.Text = setting.StartDateTime.ToLongDateString() + " " +
                                   setting.StartDateTime.ToString(WelmeVio.DateTimeFormats.Formats.ShortTimeOnly);

            Result result = setting.Result;
            this.resultPictureBox.Image = result.GetImage();
            this.resultLabel.Text = result.ToString();

            // Layout is held until ResumeLayout so the removals and row additions below are laid
            // out once rather than per control.
            this.tableLayoutPanel1.SuspendLayout();

            foreach (Control control in this.sectionRowControls)
            {
                this.tableLayoutPanel1.Controls.Remove(control);
                // Removing a control from the table does not dispose it, so each is disposed here.
                control.Dispose();
            }
            this.sectionRowControls.Clear();
            // Back to the three fixed rows, so AddSectionRow's next row index starts at 3.
            this.tableLayoutPanel1.RowCount = FixedRowCount;

            foreach (SectionSettings section in setting.SectionSettings)
            {
                Result sectionResult = section.Result;
                // Sections whose result is NONE get no row; for example, sections with results
                // NONE and then two others add rows 3 and 4 and leave RowCount at 5.
                if (sectionResult.ResultType == ResultImagesType.NONE)
                {
                    continue;
                }

                this.AddSectionRow(section.Category, sectionResult);
            }

            // Every row style, including those added for section rows, is set to AutoSize so each
            // row takes its content's height.
            foreach (RowStyle rowStyle in this.tableLayoutPanel1.RowStyles)
            {
                rowStyle.SizeType = SizeType.AutoSize;
            }

            this.tableLayoutPanel1.ResumeLayout();
        }

        private void AddSectionRow(string sectionCategory, Result sectionResult)
        {
            Label categoryLabel = new Label();
            PictureBox picture = new PictureBox();
            Label resultText = new Label();

            categoryLabel.AutoSize = true;
            // The top margin of 6 matches the fixed rows' labels so section text lines up with
            // theirs.
            categoryLabel.Margin = new Padding(3, 6, 3, 3);
            categoryLabel.Text = sectionCategory;

            picture.Size = new Size(20, 20);
            picture.SizeMode = PictureBoxSizeMode.CenterImage;
            picture.Image = sectionResult.GetImage();

            resultText.AutoSize = true;
            // No left margin keeps the result text against the icon in the column before it.
            resultText.Margin = new Padding(0, 6, 3, 3);
            resultText.Text = sectionResult.ToString();

            // RowCount is read before being raised, so the new row's index is the old count: 3 for
            // the first section row after a reset, 4 for the next.
            int row = this.tableLayoutPanel1.RowCount;
            this.tableLayoutPanel1.RowCount = row + 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(categoryLabel, 0, row);
            this.tableLayoutPanel1.Controls.Add(picture, 1, row);
            this.tableLayoutPanel1.Controls.Add(resultText, 2, row);

            this.sectionRowControls.Add(categoryLabel);
            this.sectionRowControls.Add(picture);
            this.sectionRowControls.Add(resultText);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds non-control designer components; the child controls, including any
            // section rows still in the table, are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Column 0 sizes to its labels, column 1 is a fixed 23 pixels for the 20-pixel result
        /// icons, and column 2 takes the remaining width; the job and start rows leave column 1
        /// empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.borderedPanelWithTitle = new BorderedPanelWithTitle();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.jobTitleLabel = new Label();
            this.jobNameLabel = new Label();
            this.startTitleLabel = new Label();
            this.startLabel = new Label();
            this.resultTitleLabel = new Label();
            this.resultPictureBox = new PictureBox();
            this.resultLabel = new Label();
            this.borderedPanelWithTitle.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // borderedPanelWithTitle
            // 
            this.borderedPanelWithTitle.AutoSize = true;
            this.borderedPanelWithTitle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderedPanelWithTitle.BackColor = Color.White;
            this.borderedPanelWithTitle.BorderColor = Color.Black;
            this.borderedPanelWithTitle.Controls.Add(this.tableLayoutPanel1);
            this.borderedPanelWithTitle.Dock = DockStyle.Fill;
            this.borderedPanelWithTitle.Location = new Point(0, 0);
            this.borderedPanelWithTitle.Name = "borderedPanelWithTitle";
            this.borderedPanelWithTitle.RectangleCorners = RectangleCorners.All;
            this.borderedPanelWithTitle.RectangleEdges = RectangleEdges.All;
            this.borderedPanelWithTitle.Size = new Size(668, 110);
            this.borderedPanelWithTitle.TabIndex = 0;
            this.borderedPanelWithTitle.Title = "Restore summary";
            this.borderedPanelWithTitle.TitleBackgroundColor = Color.DarkBlue;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = Color.White;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.jobTitleLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.jobNameLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.startTitleLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.startLabel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.resultTitleLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.resultPictureBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.resultLabel, 2, 2);
            this.tableLayoutPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new Point(5, 25);
            this.tableLayoutPanel1.Margin = new Padding(0, 0, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = FixedRowCount;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new Size(658, 78);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // jobTitleLabel
            // 
            this.jobTitleLabel.AutoSize = true;
            this.jobTitleLabel.Margin = new Padding(3, 6, 3, 3);
            this.jobTitleLabel.Name = "jobTitleLabel";
            this.jobTitleLabel.TabIndex = 0;
            this.jobTitleLabel.Text = "Job:";
            // 
            // jobNameLabel
            // 
            this.jobNameLabel.AutoSize = true;
            this.jobNameLabel.Margin = new Padding(0, 6, 3, 3);
            this.jobNameLabel.Name = "jobNameLabel";
            this.jobNameLabel.TabIndex = 1;
            // 
            // startTitleLabel
            // 
            this.startTitleLabel.AutoSize = true;
            this.startTitleLabel.Margin = new Padding(3, 6, 3, 3);
            this.startTitleLabel.Name = "startTitleLabel";
            this.startTitleLabel.TabIndex = 2;
            this.startTitleLabel.Text = "Started:";
            // 
            // startLabel
            // 
            this.startLabel.AutoSize = true;
            this.startLabel.Margin = new Padding(0, 6, 3, 3);
            this.startLabel.Name = "startLabel";
            this.startLabel.TabIndex = 3;
            // 
            // resultTitleLabel
            // 
            this.resultTitleLabel.AutoSize = true;
            this.resultTitleLabel.Margin = new Padding(3, 6, 3, 3);
            this.resultTitleLabel.Name = "resultTitleLabel";
            this.resultTitleLabel.TabIndex = 4;
            this.resultTitleLabel.Text = "Result:";
            // 
            // resultPictureBox
            // 
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.Size = new Size(20, 20);
            this.resultPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.resultPictureBox.TabIndex = 5;
            this.resultPictureBox.TabStop = false;
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = true;
            this.resultLabel.Margin = new Padding(0, 6, 3, 3);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.TabIndex = 6;
            // 
            // SummarySection
            // 
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.borderedPanelWithTitle);
            this.Name = "SummarySection";
            this.Size = new Size(668, 110);
            this.borderedPanelWithTitle.ResumeLayout(false);
            this.borderedPanelWithTitle.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
