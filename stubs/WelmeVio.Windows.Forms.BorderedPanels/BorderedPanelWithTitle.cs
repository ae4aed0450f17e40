// Stand-in for the framework's WelmeVio.Windows.Forms.BorderedPanels: a bordered panel with a title band.
using System.Drawing;
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.BorderedPanels
{
	public class BorderedPanelWithTitle : BorderedPanel
	{
		private const int TitleHeight = 21;
		private string title = string.Empty;
		private Color titleBackgroundColor = Color.DarkBlue;

		public BorderedPanelWithTitle()
		{
			CornerRadius = 3;
		}

		/// <summary>Drawn in white on a band of TitleBackgroundColor along the top.</summary>
		public string Title
		{
			get { return title; }
			set { title = value ?? string.Empty; Invalidate(); }
		}

		public Color TitleBackgroundColor
		{
			get { return titleBackgroundColor; }
			set { titleBackgroundColor = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var band = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
			using (var brush = new SolidBrush(titleBackgroundColor))
			{
				e.Graphics.FillRectangle(brush, band);
			}

			var textBounds = new Rectangle(6, 0, ClientSize.Width - 12, TitleHeight);
			using (var font = new Font(Font.FontFamily, 9f, FontStyle.Bold))
			{
				TextRenderer.DrawText(e.Graphics, title, font, textBounds, Color.White,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}

			base.OnPaint(e);
		}
	}
}
