/*
 * A banner form with no controls of its own. Its constructor builds the designer layout and then
 * localizes the window title from lsText.
 */
using System;
using System.Windows.Forms;
using WelmeVio.Globalization;
using WelmeVio.Windows.Forms.Components.BannerForm;

namespace ZalreRa.Reporting.Forms
{
    public partial class ViewReportsForm : BannerForm
    {
        [TargetedLocalizedSetting("Text")]
        private static String lsText = "ViewReportsForm";

        public ViewReportsForm()
            : base()
        {
            InitializeComponent();

            LocalizedSettings.LocalizeControl(this, typeof(ViewReportsForm));
        }
    }
}
