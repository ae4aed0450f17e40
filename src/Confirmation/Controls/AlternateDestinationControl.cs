/*
 * Hosts a restore destination picker: a drop-down of the destination types the provider offers,
 * with the provider's control for the chosen type shown beneath it. The constructor fills the
 * drop-down. Each selection swaps the control in the browse panel, resizes this control, and
 * rewires DestinationChanged so the inner control's events are re-raised by this one.
 * SelectedDestination and GetRestoreDestination both delegate to the inner control last fetched,
 * so a type must have been selected before either is read.
 */
namespace ZalreRa.Confirmation.Controls
{
    using System;
    using System.Collections.Generic;

    using WelmeVio.Restore.RestoreDestination;
    using WelmeVio.Windows.Forms.Components;
    using WelmeVio.Windows.Forms.BorderedPanels;
    using WelmeVio.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A special destination selection control extends the restore confirmation form. It allows the user to
    /// select an alternate restore destination and an appropriate control, if any, to designate the alternate
    /// destination (e.g. a folder location or machine name) 
    /// </summary>
    public class AlternateDestinationControl : UserControl, IRestoreDestinationControl
    {
        /// <summary>
        /// Default text for the label, tied by the attribute to the Text property of
        /// alternateDestinationLabel1.
        /// </summary>
        [TargetedLocalizedSetting("alternateDestinationLabel1", "Text")]
        private static string lsAlternateDestinationLabel1Text = "Restore to:";

        /// <summary>
        /// A provider of restore destination controls
        /// </summary>
        private IProvideRestoreDestinationControls provider;

        private BorderedPanel alternateDestinationBorderedPanel;
        private LocalizedEnumComboBox alternateDestinationComboBox;
        private System.Windows.Forms.Label alternateDestinationLabel1;
        /// <summary>
        /// Holds the destination control for the current type; it is emptied and refilled on each
        /// selection.
        /// </summary>
        private System.Windows.Forms.Panel alternateDestinationBrowsePanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The control used to designate the selected restore destination
        /// </summary>
        private IRestoreDestinationControl restoreDestinationControl;

        /// <summary>
        /// The designer components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Create a new <see cref="AlternateDestinationControl"/>
        /// </summary>
        /// <param name="provider"> The provider of the destination controls </param>
        public AlternateDestinationControl(IProvideRestoreDestinationControls provider)
        {
            // The layout is built first so that the child controls already exist when localization
            // is applied to this control.
            this.InitializeComponent();
            LocalizedSettings.LocalizeControl( this, typeof( AlternateDestinationControl ) );

            this.provider = provider;

            // SetItems takes a list of Enum, so each RestoreDestinationType from the provider is
            // boxed into one.
            List<Enum> items = new List<Enum>();
            foreach (RestoreDestinationType destinationType in provider.GetRestoreDestinationTypes())
            {
                items.Add(destinationType);
            }

            this.alternateDestinationComboBox.SetItems(items);
        }

        /// <summary>
        /// Set the <see cref="IRestoreDestinationControl"/> and remove the event handler for the previous <see cref="IRestoreDestinationControl"/>
        /// </summary>
        /// <param name="restoreDestinationControl"> The <see cref="IRestoreDestinationControl"/> to be set  </param>
        private void SetRestoreDestinationControlEvent(IRestoreDestinationControl restoreDestinationControl)
        {
            // Unsubscribing first stops a replaced control from still forwarding events, and stops
            // a double subscription if the same control is set again.
            if (this.restoreDestinationControl != null)
            {
                this.restoreDestinationControl.DestinationChanged -= this.restoreDestinationControl_DestinationChanged;
            }

            this.restoreDestinationControl = restoreDestinationControl;
            this.restoreDestinationControl.DestinationChanged += this.restoreDestinationControl_DestinationChanged;
        }

        /// <summary>
        /// Handle destination changed event for the <see cref="restoreDestinationControl"/>
        /// </summary>
        /// <param name="sender"> The sender </param>
        /// <param name="e"> The event arguments </param>
        private void restoreDestinationControl_DestinationChanged(object sender, RestoreDestinationChangedEventArgs e)
        {
            // The inner control's sender and arguments are passed through unchanged, so listeners
            // see the inner control as the sender.
            if (this.DestinationChanged != null)
            {
                this.DestinationChanged(sender, e);
            }
        }

        /// <summary>
        /// Gets the <see cref="IRestoreDestination"/> selected by this control
        /// </summary>
        public IRestoreDestination SelectedDestination
        {
            get
            {
                // Computed on every read; no destination is cached in this control.
                return this.GetRestoreDestination();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> true if managed resources should be disposed </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.alternateDestinationBorderedPanel = new BorderedPanel();
            this.alternateDestinationBrowsePanel = new System.Windows.Forms.Panel();
            this.alternateDestinationComboBox = new LocalizedEnumComboBox();
            this.alternateDestinationLabel1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();

            this.alternateDestinationBorderedPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // alternateDestinationBorderedPanel
            // 
            this.alternateDestinationBorderedPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.alternateDestinationBorderedPanel.BorderColor = System.Drawing.Color.SteelBlue;
            this.alternateDestinationBorderedPanel.Controls.Add(this.tableLayoutPanel1);
            this.alternateDestinationBorderedPanel.Controls.Add(this.alternateDestinationBrowsePanel);
            this.alternateDestinationBorderedPanel.CornerHeightReduction = CornerReductionType.None;
            this.alternateDestinationBorderedPanel.CornerRadius = 3;
            this.alternateDestinationBorderedPanel.Dock = DockStyle.Fill;
            this.alternateDestinationBorderedPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alternateDestinationBorderedPanel.Location = new System.Drawing.Point(0, 0);
            this.alternateDestinationBorderedPanel.Name = "alternateDestinationBorderedPanel";
            this.alternateDestinationBorderedPanel.RectangleCorners = WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.BottomLeft | WelmeVio.Windows.Forms.BorderedPanels.RectangleCorners.BottomRight;
            this.alternateDestinationBorderedPanel.RectangleEdges = WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Bottom | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Left | WelmeVio.Windows.Forms.BorderedPanels.RectangleEdges.Right;
            this.alternateDestinationBorderedPanel.Size = new System.Drawing.Size(300, 117);
            this.alternateDestinationBorderedPanel.TabIndex = 2012;
            // 
            // alternateDestinationBrowsePanel
            // 
            this.alternateDestinationBrowsePanel.BackColor = System.Drawing.Color.Transparent;
            this.alternateDestinationBrowsePanel.Location = new System.Drawing.Point(4, 30);
            this.alternateDestinationBrowsePanel.Name = "alternateDestinationBrowsePanel";
            this.alternateDestinationBrowsePanel.Size = new System.Drawing.Size(292, 84);
            this.alternateDestinationBrowsePanel.TabIndex = 9;
            // 
            // alternateDestinationComboBox
            // 
            this.alternateDestinationComboBox.Dock = DockStyle.Fill;
            this.alternateDestinationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.alternateDestinationComboBox.FormattingEnabled = true;
            this.alternateDestinationComboBox.Location = new System.Drawing.Point(62, 0);
            this.alternateDestinationComboBox.Margin = new Padding(0, 0, 1, 0);
            this.alternateDestinationComboBox.Name = "alternateDestinationComboBox";
            this.alternateDestinationComboBox.Size = new System.Drawing.Size(229, 21);
            this.alternateDestinationComboBox.TabIndex = 2;
            this.alternateDestinationComboBox.SelectedIndexChanged += new System.EventHandler(this.alternateDestinationComboBox_SelectedIndexChanged);
            // 
            // alternateDestinationLabel1
            // 
            this.alternateDestinationLabel1.AutoSize = true;
            this.alternateDestinationLabel1.BackColor = System.Drawing.Color.Transparent;
            this.alternateDestinationLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.alternateDestinationLabel1.ForeColor = System.Drawing.Color.DarkBlue;
            this.alternateDestinationLabel1.Location = new System.Drawing.Point(0, 3);
            this.alternateDestinationLabel1.Margin = new Padding(0, 3, 0, 0);
            this.alternateDestinationLabel1.Name = "alternateDestinationLabel1";
            this.alternateDestinationLabel1.Size = new System.Drawing.Size(62, 13);
            this.alternateDestinationLabel1.TabIndex = 0;
            this.alternateDestinationLabel1.Text = "Restore to:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.alternateDestinationComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.alternateDestinationLabel1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(292, 26);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // AlternateDestinationControl
            // 
            this.Controls.Add(this.alternateDestinationBorderedPanel);
            this.Name = "AlternateDestinationControl";
            this.Size = new System.Drawing.Size(300, 117);
            this.alternateDestinationBorderedPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Handles the selected index changed event of alternateDestinationComboBox
        /// </summary>
        /// <param name="sender"> the sender</param>
        /// <param name="e">the event arguments</param>
        private void alternateDestinationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old control is detached before the field moves on to the new one.
            if (this.restoreDestinationControl != null)
                this.restoreDestinationControl.DestinationChanged -= this.restoreDestinationControl_DestinationChanged;
            // Casting SelectedEnum back to RestoreDestinationType holds because the constructor
            // only added values of that type.
            this.restoreDestinationControl = this.provider.GetRestoreDestinationControl((RestoreDestinationType)this.alternateDestinationComboBox.SelectedEnum);
            // The provider's control must also be a Windows Forms Control, or this cast throws.
            Control destinationControl = (Control)this.restoreDestinationControl;

            // The previous destination control is removed whether or not the new one gets added.
            this.alternateDestinationBrowsePanel.Controls.Clear();
            // A control under 5 pixels tall has nothing to show. The panel stays empty, this
            // control shrinks to 50 pixels, and the destination is reported at once, since this
            // branch never subscribes to that control's DestinationChanged.
            if (destinationControl.Height < 5)
            {
                this.Height = 50;

                this.OnDestinationChanged(this.restoreDestinationControl.GetRestoreDestination());
            }
            else
            {
                // A visible control is docked at the top of the browse panel and this control
                // grows to 108 pixels; later changes reach listeners through the forwarded event.
                destinationControl.Dock = DockStyle.Top;
                this.alternateDestinationBrowsePanel.Controls.Add(destinationControl);
                this.Height = 108;

                this.SetRestoreDestinationControlEvent(this.restoreDestinationControl);
            }
        }

        #region IRestoreDestinationControl Members

        /// <summary>
        /// The DestinationChanged event for implmenting the IRestoreDestinationControl interface
        /// </summary>
        public event EventHandler<RestoreDestinationChangedEventArgs> DestinationChanged;

        /// <summary>
        /// Raises DestinationChanged with this control as the sender, wrapping the given
        /// destination; nothing happens when there are no subscribers.
        /// </summary>
        public void OnDestinationChanged(IRestoreDestination destination)
        {     
              if (DestinationChanged != null)
                {
                   DestinationChanged(this, new RestoreDestinationChangedEventArgs(destination));
                }  
        }
        /// <summary>
        /// Get the restore destination 
        /// </summary>
        /// <returns> The restore destination </returns>
        public IRestoreDestination GetRestoreDestination()
        {
            // Precondition: a type must have been selected, because the field stays null until the
            // first selection.
            return this.restoreDestinationControl.GetRestoreDestination();
        }

        #endregion
    }
}
