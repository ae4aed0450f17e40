namespace ZalreRa.Reporting.Controls
{
    partial class ErrorsWarningsSection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.borderedPanelWithTitle = new WelmeVio.Windows.Forms.BorderedPanels.BorderedPanelWithTitle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.subTitle1Label = new System.Windows.Forms.Label();
            this.noErrorsLabel = new System.Windows.Forms.Label();
            this.subTitle2Label = new System.Windows.Forms.Label();
            this.subTitle3Label = new System.Windows.Forms.Label();
            this.resultFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.resultLabel = new System.Windows.Forms.Label();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            this.verticalAutoResizeProvider1 = new WelmeVio.Windows.Forms.Components.VerticalAutoResizeProvider();
            this.borderedPanelWithTitle.SuspendLayout();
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
            this.borderedPanelWithTitle.Controls.Add(this.tableLayoutPanel1);
            this.borderedPanelWithTitle.Controls.Add(this.resultFlowLayoutPanel);
            this.borderedPanelWithTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.borderedPanelWithTitle.Location = new System.Drawing.Point(0, 0);
            this.borderedPanelWithTitle.Name = "borderedPanelWithTitle";
            this.borderedPanelWithTitle.RectangleCorners = WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.All;
            this.borderedPanelWithTitle.RectangleEdges = WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.All;
            this.borderedPanelWithTitle.Size = new System.Drawing.Size(500, 80);
            this.borderedPanelWithTitle.TabIndex = 2;
            this.borderedPanelWithTitle.Title = "Errors and warnings";
            this.borderedPanelWithTitle.TitleBackgroundColor = System.Drawing.Color.DarkBlue;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.subTitle1Label, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.noErrorsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.subTitle2Label, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.subTitle3Label, 4, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 25);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(489, 52);
            this.tableLayoutPanel1.TabIndex = 54;
            // 
            // subTitle1Label
            // 
            this.subTitle1Label.AutoSize = true;
            this.subTitle1Label.BackColor = System.Drawing.Color.Transparent;
            this.subTitle1Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitle1Label.ForeColor = System.Drawing.Color.Black;
            this.subTitle1Label.Location = new System.Drawing.Point(3, 32);
            this.subTitle1Label.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.subTitle1Label.Name = "subTitle1Label";
            this.subTitle1Label.Size = new System.Drawing.Size(48, 14);
            this.subTitle1Label.TabIndex = 51;
            this.subTitle1Label.Text = "Process";
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.subTitle1Label, false);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.subTitle1Label, 0);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.subTitle1Label, 0);
            this.subTitle1Label.Visible = false;
            // 
            // noErrorsLabel
            // 
            this.noErrorsLabel.AutoSize = true;
            this.noErrorsLabel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.noErrorsLabel, 2);
            this.noErrorsLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.noErrorsLabel.ForeColor = System.Drawing.Color.Black;
            this.noErrorsLabel.Location = new System.Drawing.Point(3, 6);
            this.noErrorsLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.noErrorsLabel.Name = "noErrorsLabel";
            this.noErrorsLabel.Size = new System.Drawing.Size(178, 14);
            this.noErrorsLabel.TabIndex = 51;
            this.noErrorsLabel.Text = "No errors or warnings to report";
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.noErrorsLabel, false);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.noErrorsLabel, 0);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.noErrorsLabel, 0);
            // 
            // subTitle2Label
            // 
            this.subTitle2Label.AutoSize = true;
            this.subTitle2Label.BackColor = System.Drawing.Color.Transparent;
            this.subTitle2Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitle2Label.ForeColor = System.Drawing.Color.Black;
            this.subTitle2Label.Location = new System.Drawing.Point(187, 32);
            this.subTitle2Label.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.subTitle2Label.Name = "subTitle2Label";
            this.subTitle2Label.Size = new System.Drawing.Size(83, 14);
            this.subTitle2Label.TabIndex = 51;
            this.subTitle2Label.Text = "Error/Warning";
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeEnabled(this.subTitle2Label, false);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMargin(this.subTitle2Label, 0);
            this.verticalAutoResizeProvider1.SetVerticalAutoResizeMinimumHeight(this.subTitle2Label, 0);
            this.subTitle2Label.Visible = false;
            // 
            // subTitle3Label
            // 
            this.subTitle3Label.AutoSize = true;
            this.subTitle3Label.BackColor = System.Drawing.Color.Transparent;
            this.subTitle3Label.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subTitle3Label.ForeColor = System.Drawing.Color.Black;
            this.subTitle3Label.Location = new System.Drawing.Point(396, 32);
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
            // resultFlowLayoutPanel
            // 
            this.resultFlowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultFlowLayoutPanel.BackColor = System.Drawing.Color.DarkBlue;
            this.resultFlowLayoutPanel.Controls.Add(this.resultLabel);
            this.resultFlowLayoutPanel.Controls.Add(this.resultPictureBox);
            this.resultFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.resultFlowLayoutPanel.Location = new System.Drawing.Point(1786, 1);
            this.resultFlowLayoutPanel.Name = "resultFlowLayoutPanel";
            this.resultFlowLayoutPanel.Size = new System.Drawing.Size(174, 20);
            this.resultFlowLayoutPanel.TabIndex = 53;
            this.resultFlowLayoutPanel.Visible = false;
            // 
            // resultLabel
            // 
            this.resultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resultLabel.AutoSize = true;
            this.resultLabel.BackColor = System.Drawing.Color.DarkBlue;
            this.resultLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resultLabel.ForeColor = System.Drawing.Color.White;
            this.resultLabel.Location = new System.Drawing.Point(108, 3);
            this.resultLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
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
            this.resultPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
            // ErrorsWarningsSection
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.borderedPanelWithTitle);
            this.MinimumSize = new System.Drawing.Size(500, 0);
            this.Name = "ErrorsWarningsSection";
            this.Size = new System.Drawing.Size(500, 80);
            this.borderedPanelWithTitle.ResumeLayout(false);
            this.borderedPanelWithTitle.PerformLayout();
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

        private System.Windows.Forms.FlowLayoutPanel resultFlowLayoutPanel;
        private System.Windows.Forms.Label resultLabel;
        private WelmeVio.Windows.Forms.Components.VerticalAutoResizeProvider verticalAutoResizeProvider1;
        private System.Windows.Forms.PictureBox resultPictureBox;
        private WelmeVio.Windows.Forms.BorderedPanels.BorderedPanelWithTitle borderedPanelWithTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label subTitle3Label;
        private System.Windows.Forms.Label subTitle2Label;
        private System.Windows.Forms.Label subTitle1Label;
        private System.Windows.Forms.Label noErrorsLabel;
    }
}
