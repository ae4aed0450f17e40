/*
 * Renders one report section as a user control: a bordered panel titled with the section's
 * category, a result badge in its header, a five-column table of detail rows and a read-only log
 * box. SetSettings stores a SectionSettings, shows or hides the badge by its result, sets the
 * title, then sends each ReportEventArgs either to the log or to a new table row. Only the
 * constructor that takes a setting binds the three subtitle labels to the SubTitle properties.
 */
namespace ZalreRa.Reporting.Controls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using WelmeVio.BA.Images;
	using WelmeVio.Globalization;
	using WelmeVio.Windows.Forms.BorderedPanels;
	using WelmeVio.Windows.Forms.Components;


	public class ReportSection : System.Windows.Forms.UserControl,IReportSection
	{
		#region Designer
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private FlowSettingContainer flowSettingContainer1;

		#endregion

		/// <summary>
		/// The setting last passed to SetSettings; while it is null, every SubTitle property
		/// returns an empty string.
		/// </summary>
		private SectionSettings setting;
		private BorderedPanelWithTitle borderedPanelWithTitle;
		private Label subTitle3Label;
		private Label subTitle2Label;
		private Label subTitle1Label;
		private PictureBox resultPictureBox;
		private Label resultLabel;
		private System.Windows.Forms.FlowLayoutPanel resultFlowLayoutPanel;
		private TextBoxWithInsert logTextBox;
		private VerticalAutoResizeProvider verticalAutoResizeProvider1;
		private IContainer components;
		private string category;
		private bool subTitlesVisible = true;

		/// <summary>
		/// Builds and localizes the control only: no bindings and no setting, so the labels keep
		/// their designer texts.
		/// </summary>
		public ReportSection()
		{
			InitializeComponent();
			LocalizedSettings.LocalizeControl(this, typeof(ReportSection));
		}



		public ReportSection(SectionSettings setting)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			LocalizedSettings.LocalizeControl(this, typeof(ReportSection));
			// Each subtitle label's Text follows the matching SubTitle property of this control.
			subTitle1Label.DataBindings.Add("Text",this,"SubTitle1");
			subTitle2Label.DataBindings.Add("Text",this,"SubTitle2");
			subTitle3Label.DataBindings.Add("Text",this,"SubTitle3");
			SetSettings(setting);
		}

		/// <summary>
		/// Each element is cast to ReportEventArgs in list order; an element of another type throws
		/// InvalidCastException.
		/// </summary>
		private void SetItems(ArrayList reportEventArgs)
		{
			foreach(ReportEventArgs item in reportEventArgs)
			{
				AddItem(item);
			}
		}

		private void SetTitle(string category)
		{
			this.borderedPanelWithTitle.Title = category;	
		}

		private void SetResult(Result result)
		{
			// NONE hides the whole badge and leaves its previous image and text in place.
			if(result.ResultType == ResultImagesType.NONE)
			{
				resultFlowLayoutPanel.Visible = false;
				return;
			}
			resultFlowLayoutPanel.Visible = true;
			this.resultPictureBox.Image = result.GetImage();
			this.resultLabel.Text = result.ToString();
		}

		/// <summary>
		/// Shows or hides all three subtitle labels together and records the value for the getter.
		/// </summary>
		[DefaultValue(true)]
		bool SubTitlesVisible
		{
			get{return this.subTitlesVisible;}
			set
			{
				this.subTitle1Label.Visible = value;
				this.subTitle2Label.Visible = value;
				this.subTitle3Label.Visible = value;
				subTitlesVisible = value;
			}
		}
		private void AddItem(ReportEventArgs args)
		{
			// Both String2 and String3 empty makes a plain log line: ("Copying", "", null) goes to
			// the log, ("Copying", "a.txt", null) becomes a row.
			if(String.IsNullOrEmpty(args.String2) && String.IsNullOrEmpty(args.String3))
			{
				this.logTextBox.Visible = true;
				this.logTextBox.AppendText(args.String1 + "\r\n");
			}
			else
			{
				this.AddRow(args);
			}
		}

		private void AddRow(ReportEventArgs args)
		{
			PictureBox resultPicture = new PictureBox();
			PictureBox infoPicture = new PictureBox();

			Size imageSize = new Size(20,20);

			infoPicture.Size = imageSize;
			infoPicture.SizeMode = PictureBoxSizeMode.CenterImage;
			resultPicture.Size = imageSize;
			resultPicture.SizeMode = PictureBoxSizeMode.CenterImage;

			Label title = new Label();
			Label itemTitle = new Label();
			Label resultTitle = new Label();

			title.AutoSize = true;
			itemTitle.AutoSize = true;
			resultTitle.AutoSize = true;

			title.Margin = itemTitle.Margin = new Padding(3,6,3,3);
			resultTitle.Margin = new Padding(0,6,3,3);


			title.Text = args.String1;
			
			// Without String3 this is a result row whose info column stays empty; with String3 the
			// Result image moves to the info column and the result column shows the help icon with
			// String3.
			if(String.IsNullOrEmpty(args.String3))
			{
				itemTitle.Text = args.String2;
				resultPicture.Image = args.Result.GetImage();
				resultTitle.Text = args.Result.ToString();
			}
			else
			{
				// de informatieve rij
				itemTitle.Text = args.String2;
				resultTitle.Text = args.String3;
				infoPicture.Image = args.Result.GetImage();
				resultPicture.Image = Properties.Resources.help2;
			}
			
			// Suspending layout turns the five adds into one layout pass.
			this.tableLayoutPanel1.SuspendLayout();
			int insertRow = this.tableLayoutPanel1.RowCount;
			// No cells are given, so the panel places the controls itself; the add order follows
			// the columns title, info icon, item, result icon, result text.
			this.tableLayoutPanel1.Controls.Add(title);
			this.tableLayoutPanel1.Controls.Add(infoPicture);
			this.tableLayoutPanel1.Controls.Add(itemTitle);
			this.tableLayoutPanel1.Controls.Add(resultPicture);
			this.tableLayoutPanel1.Controls.Add(resultTitle);
		
			// Rows added as the table grows are sized by their styles; setting each style to
			// AutoSize makes every row fit its content.
			foreach(RowStyle rowStyle in this.tableLayoutPanel1.RowStyles)
			{
				rowStyle.SizeType = SizeType.AutoSize;
			}
			this.tableLayoutPanel1.ResumeLayout();
		}

		/// <summary>
		/// The setting must not be null; rows and log lines are appended to any already present, so
		/// a second call adds to the section rather than replacing it.
		/// </summary>
		public void SetSettings(SectionSettings setting)
		{
			this.setting = setting;
			this.category = setting.Category;

			this.SetResult(setting.Result);
			this.SetTitle(setting.Category);			
			this.SetItems(setting.ReportEventArgs);
			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here; base.Dispose handles the child
			// controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.borderedPanelWithTitle = new WelmeVio.Windows.Forms.BorderedPanels.BorderedPanelWithTitle();
			this.flowSettingContainer1 = new WelmeVio.Windows.Forms.Components.FlowSettingContainer();
			this.logTextBox = new WelmeVio.Windows.Forms.Components.TextBoxWithInsert();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.subTitle3Label = new System.Windows.Forms.Label();
			this.subTitle2Label = new System.Windows.Forms.Label();
			this.subTitle1Label = new System.Windows.Forms.Label();
			this.resultFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.resultLabel = new System.Windows.Forms.Label();
			this.resultPictureBox = new System.Windows.Forms.PictureBox();
			this.verticalAutoResizeProvider1 = new WelmeVio.Windows.Forms.Components.VerticalAutoResizeProvider();
			this.borderedPanelWithTitle.SuspendLayout();
			this.flowSettingContainer1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.resultFlowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalAutoResizeProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// borderedPanelWithTitle
			// 
			this.borderedPanelWithTitle.AutoSize = true;
			this.borderedPanelWithTitle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.borderedPanelWithTitle.BackColor = System.Drawing.Color.White;
			this.borderedPanelWithTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.borderedPanelWithTitle.BorderColor = System.Drawing.Color.Black;
			this.borderedPanelWithTitle.Controls.Add(this.flowSettingContainer1);
			this.borderedPanelWithTitle.Controls.Add(this.resultFlowLayoutPanel);
			this.borderedPanelWithTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.borderedPanelWithTitle.Location = new System.Drawing.Point(0, 0);
			this.borderedPanelWithTitle.Name = "borderedPanelWithTitle";
			this.borderedPanelWithTitle.RectangleCorners = ((WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners)((((WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.TopLeft | WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.TopRight) 
            | WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.BottomLeft) 
            | WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.BottomRight)));
			this.borderedPanelWithTitle.RectangleEdges = ((WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges)((((WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Top | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Right) 
            | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Bottom) 
            | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Left)));
			this.borderedPanelWithTitle.Size = new System.Drawing.Size(844, 76);
			this.borderedPanelWithTitle.TabIndex = 1;
			this.borderedPanelWithTitle.Title = "Item";
			this.borderedPanelWithTitle.TitleBackgroundColor = System.Drawing.Color.DarkBlue;
			// 
			// flowSettingContainer1
			// 
			this.flowSettingContainer1.AllowAutoResize = true;
			this.flowSettingContainer1.AlternateBackColor = System.Drawing.Color.Lavender;
			this.flowSettingContainer1.AlternateBackColorActive = false;
			this.flowSettingContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.flowSettingContainer1.Comparer = null;
			this.flowSettingContainer1.Controls.Add(this.logTextBox);
			this.flowSettingContainer1.Controls.Add(this.tableLayoutPanel1);
			this.flowSettingContainer1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.flowSettingContainer1.Location = new System.Drawing.Point(5, 25);
			this.flowSettingContainer1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.flowSettingContainer1.MinSize = 31;
			this.flowSettingContainer1.Name = "flowSettingContainer1";
			this.flowSettingContainer1.NormalBackColor = System.Drawing.Color.White;
			this.flowSettingContainer1.ResizeMargin = 0;
			this.flowSettingContainer1.ScrollLocked = false;
			this.flowSettingContainer1.Size = new System.Drawing.Size(835, 46);
			this.flowSettingContainer1.TabIndex = 56;
			// 
			// logTextBox
			// 
			this.logTextBox.BackColor = System.Drawing.Color.White;
			this.logTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.logTextBox.Location = new System.Drawing.Point(0, 26);
			this.logTextBox.Margin = new System.Windows.Forms.Padding(8, 3, 8, 3);
			this.logTextBox.Multiline = true;
			this.logTextBox.Name = "logTextBox";
			this.logTextBox.ReadOnly = true;
			this.logTextBox.Size = new System.Drawing.Size(835, 20);
			this.logTextBox.TabIndex = 1;
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.logTextBox, true);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.logTextBox, 20);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.logTextBox, 0);
			this.logTextBox.Visible = false;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.subTitle3Label, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.subTitle2Label, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.subTitle1Label, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(835, 26);
			this.tableLayoutPanel1.TabIndex = 54;
			// 
			// subTitle3Label
			// 
			this.subTitle3Label.AutoSize = true;
			this.subTitle3Label.BackColor = System.Drawing.Color.Transparent;
			this.subTitle3Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.subTitle3Label.ForeColor = System.Drawing.Color.Black;
			this.subTitle3Label.Location = new System.Drawing.Point(742, 6);
			this.subTitle3Label.Margin = new System.Windows.Forms.Padding(0, 6, 15, 6);
			this.subTitle3Label.Name = "subTitle3Label";
			this.subTitle3Label.Size = new System.Drawing.Size(78, 14);
			this.subTitle3Label.TabIndex = 51;
			this.subTitle3Label.Text = "<Third title>";
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.subTitle3Label, false);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.subTitle3Label, 0);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.subTitle3Label, 0);
			this.subTitle3Label.Visible = false;
			// 
			// subTitle2Label
			// 
			this.subTitle2Label.AutoSize = true;
			this.subTitle2Label.BackColor = System.Drawing.Color.Transparent;
			this.subTitle2Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.subTitle2Label.ForeColor = System.Drawing.Color.Black;
			this.subTitle2Label.Location = new System.Drawing.Point(104, 6);
			this.subTitle2Label.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.subTitle2Label.Name = "subTitle2Label";
			this.subTitle2Label.Size = new System.Drawing.Size(91, 14);
			this.subTitle2Label.TabIndex = 51;
			this.subTitle2Label.Text = "<Second title>";
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.subTitle2Label, false);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.subTitle2Label, 0);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.subTitle2Label, 0);
			this.subTitle2Label.Visible = false;
			// 
			// subTitle1Label
			// 
			this.subTitle1Label.AutoSize = true;
			this.subTitle1Label.BackColor = System.Drawing.Color.Transparent;
			this.subTitle1Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.subTitle1Label.ForeColor = System.Drawing.Color.Black;
			this.subTitle1Label.Location = new System.Drawing.Point(3, 6);
			this.subTitle1Label.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.subTitle1Label.Name = "subTitle1Label";
			this.subTitle1Label.Size = new System.Drawing.Size(72, 14);
			this.subTitle1Label.TabIndex = 51;
			this.subTitle1Label.Text = "<First title>";
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.subTitle1Label, false);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.subTitle1Label, 0);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.subTitle1Label, 0);
			this.subTitle1Label.Visible = false;
			// 
			// resultFlowLayoutPanel
			// 
			this.resultFlowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)); 
			this.resultFlowLayoutPanel.BackColor = System.Drawing.Color.DarkBlue;
			this.resultFlowLayoutPanel.Controls.Add(this.resultLabel);
			this.resultFlowLayoutPanel.Controls.Add(this.resultPictureBox);
			this.resultFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.resultFlowLayoutPanel.Location = new System.Drawing.Point(662, 1);
			this.resultFlowLayoutPanel.Name = "resultFlowLayoutPanel";
			this.resultFlowLayoutPanel.Size = new System.Drawing.Size(174, 20);
			this.resultFlowLayoutPanel.TabIndex = 53;
			this.resultFlowLayoutPanel.Visible = false;
			// 
			// resultLabel
			// 
			this.resultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.resultLabel.AutoSize = true;
			this.resultLabel.BackColor = System.Drawing.Color.DarkBlue;
			this.resultLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.resultLabel.ForeColor = System.Drawing.Color.White;
			this.resultLabel.Location = new System.Drawing.Point(108, 3);
			this.resultLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
			this.resultLabel.MinimumSize = new System.Drawing.Size(55, 0);
			this.resultLabel.Name = "resultLabel";
			this.resultLabel.Size = new System.Drawing.Size(63, 14);
			this.resultLabel.TabIndex = 52;
			this.resultLabel.Text = "Successful";
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.resultLabel, false);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.resultLabel, 0);
			this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.resultLabel, 0);
			// 
			// resultPictureBox
			// 
			this.resultPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)); 
			this.resultPictureBox.BackColor = System.Drawing.Color.DarkBlue;
			this.resultPictureBox.Image = global::ZalreRa.Properties.Resources.Success16;
			this.resultPictureBox.Location = new System.Drawing.Point(88, 0);
			this.resultPictureBox.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
			this.resultPictureBox.Name = "resultPictureBox";
			this.resultPictureBox.Size = new System.Drawing.Size(20, 20);
			this.resultPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.resultPictureBox.TabIndex = 51;
			this.resultPictureBox.TabStop = false;
			// 
			// ReportSection
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.borderedPanelWithTitle);
			this.Name = "ReportSection";
			this.Size = new System.Drawing.Size(844, 76);
			this.borderedPanelWithTitle.ResumeLayout(false);
			this.flowSettingContainer1.ResumeLayout(false);
			this.flowSettingContainer1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.resultFlowLayoutPanel.ResumeLayout(false);
			this.resultFlowLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.verticalAutoResizeProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Setting this changes neither the panel title nor SubTitle1, which read the stored
		/// setting's Category.
		/// </summary>
		public string Category
		{
			get
			{
				return this.category;
			}
			set{category = value;}
		

		}

		// Bound to the subtitle labels: the category, the number of rows and the section result.
		// Empty until SetSettings gives the section a setting.
		public string SubTitle1 { get { return setting == null ? string.Empty : setting.Category; } }
		/// <summary>
		/// Counts every item, log lines included: three items of which one is a log line gives "3".
		/// </summary>
		public string SubTitle2 { get { return setting == null ? string.Empty : setting.ReportEventArgs.Count.ToString(); } }
		public string SubTitle3 { get { return setting == null ? string.Empty : setting.Result.ToString(); } }

		#region Localized settings

		/// <summary>
		/// Each attribute names a control and property; the string holds its default text, the same
		/// as the designer assigns.
		/// </summary>
		[TargetedLocalizedSetting(new string[] {"subTitle2Label", "Text"})]
		private static string lsSubTitle2LabelText = "<Second title>";

		[TargetedLocalizedSetting(new string[] {"subTitle1Label", "Text"})]
		private static string lsSubTitle1LabelText = "<First title>";

		[TargetedLocalizedSetting(new string[] {"subTitle3Label", "Text"})]
		private static string lsSubTitle3LabelText = "<Third title>";

		[TargetedLocalizedSetting(new string[] {"resultLabel", "Text"})]
		private static string lsResultLabelText = "Successful";

		[TargetedLocalizedSetting(new string[] {"borderedPanelWithTitle", "Title"})]
		private static string lsBorderedPanelWithTitleTitle = "Item";

		#endregion
	}
}
