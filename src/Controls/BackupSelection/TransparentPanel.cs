/*
 * A control that draws one schedule image at its top-left corner and lets whatever lies beneath it
 * show through everywhere else.
 */
using System.Windows.Forms;
using System.Drawing;
using WelmeVio.BA.Images;


namespace ZalreRa.Controls.BackupSelection
{
    public class TransparentPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        public TransparentPanel()
        {
            this.InitializeComponent();
            // UserPaint lets OnPaint do all the drawing.
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;  //WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// Leaving the background unpainted, together with the transparent extended style, keeps
        /// what lies beneath the control visible.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //do nothing
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            e.Graphics.DrawImage(JobSchedule.GetImage(JobScheduleType.None), new Point(0, 0));
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
