/*
 * Shows a report's errors and warnings as rows in a five-column table inside a titled bordered
 * panel. SetSettings takes the section's events and calls AddRow once per event, and hides the
 * no-errors label only when there is at least one event. The static localized strings are applied
 * to designer controls by name when the constructor localizes the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.Globalization;

namespace ZalreRa.Reporting.Controls
{
    public partial class ErrorsWarningsSection : UserControl, IReportSection
    {
        private string category = ReportCategoryType.ErrorsWarnings;

        public ErrorsWarningsSection()
        {
            InitializeComponent();

            // Localization runs after InitializeComponent so that the named controls exist to
            // receive the localized texts.
            LocalizedSettings.LocalizeControl(this, typeof(ErrorsWarningsSection));
        }

        /// <summary>
        /// Builds five controls and adds them in a fixed order. Because the table has five columns,
        /// they fill one row as item1, help image, item2, result image and result label.
        /// </summary>
        private void AddRow(ReportEventArgs args)
        {
            PictureBox resultImage = new PictureBox();
            PictureBox helpImage = new PictureBox();

            helpImage.Size = new Size(20, 20);
            helpImage.SizeMode = PictureBoxSizeMode.CenterImage;

            resultImage.Size = new Size(20, 20);
            resultImage.SizeMode = PictureBoxSizeMode.CenterImage;

            Label item1Label = new Label();
            Label item2Label = new Label();
            Label resultLabel = new Label();

            item1Label.AutoSize = true;
            item2Label.AutoSize = true;
            resultLabel.AutoSize = true;

            item1Label.Margin = item2Label.Margin = new Padding(3, 6, 3, 3);
            resultLabel.Margin = new Padding(0, 6, 3, 3);

            item1Label.Text = args.String1;

            // Without String3, the row shows the Result's image and name. With String3, that text
            // replaces the result name, the Result's image moves to the help column, and a help
            // icon takes the result column.
            if (String.IsNullOrEmpty(args.String3))
            {
                item2Label.Text = args.String2;
                resultImage.Image = args.Result.GetImage();
                resultLabel.Text = args.Result.ToString();
            }
            else
            {
                item2Label.Text = args.String2;
                resultLabel.Text = args.String3;
                helpImage.Image = args.Result.GetImage();
                resultImage.Image = Properties.Resources.help2;
            }

            tableLayoutPanel1.SuspendLayout();

            tableLayoutPanel1.Controls.Add(item1Label);
            tableLayoutPanel1.Controls.Add(helpImage);
            tableLayoutPanel1.Controls.Add(item2Label);
            tableLayoutPanel1.Controls.Add(resultImage);
            tableLayoutPanel1.Controls.Add(resultLabel);

            // Switches every existing row style to AutoSize so that those rows fit their content.
            foreach (RowStyle rs in tableLayoutPanel1.RowStyles)
            {
                rs.SizeType = SizeType.AutoSize;
            }

            tableLayoutPanel1.ResumeLayout();
        }

        private SectionSettings setting;


        public void SetSettings(SectionSettings setting)
        {
            this.setting = setting;

            // With no events, the no-errors label stays visible and no rows are added. Each call
            // appends rows for the events it is given.
            if (setting.ReportEventArgs.Count > 0)
            {
                noErrorsLabel.Visible = false;

                foreach (ReportEventArgs args in setting.ReportEventArgs)
                {
                    AddRow(args);
                }
            }
        }

        [TargetedLocalizedSetting("resultLabel", "Text")]
        private static String lsResultLabelText = "Successful";

        [TargetedLocalizedSetting("subTitle3Label", "Text")]
        private static String lsSubTitle3LabelText = "<Third title>";

        [TargetedLocalizedSetting("subTitle2Label", "Text")]
        private static String lsSubTitle2LabelText = "Error/Warning";

        [TargetedLocalizedSetting("noErrorsLabel", "Text")]
        private static String lsNoErrorsLabelText = "No errors or warnings to report";

        [TargetedLocalizedSetting("subTitle1Label", "Text")]
        private static String lsSubTitle1LabelText = "Process";

        [TargetedLocalizedSetting("borderedPanelWithTitle", "Title")]
        private static String lsBorderedPanelWithTitleTitle = "Errors and warnings";

        public string Category
        {
            get
            {
                return category;
            }
            set
            {
            }
        }
    }
}
