// Stand-in for the framework's WelmeVio.Windows.Forms.BorderedPanels: a panel with a (rounded) border and an optional gradient.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.BorderedPanels
{
	/// <summary>How the corner radius is limited by the panel's height.</summary>
	public enum CornerReductionType
	{
		/// <summary>The radius is used as set (only capped so the corners fit).</summary>
		None,
		/// <summary>The radius shrinks on short panels: at most a quarter of the height.</summary>
		All,
		/// <summary>The radius is half the height (fully rounded ends).</summary>
		Full
	}

	/// <summary>Which corners are rounded.</summary>
	[Flags]
	public enum RectangleCorners
	{
		None = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomLeft = 4,
		BottomRight = 8,
		All = TopLeft | TopRight | BottomLeft | BottomRight
	}

	/// <summary>Which edges get a border line.</summary>
	[Flags]
	public enum RectangleEdges
	{
		None = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		All = Left | Top | Right | Bottom
	}

	public class BorderedPanel : Panel
	{
		private Color borderColor = Color.Black;
		private CornerReductionType cornerHeightReduction = CornerReductionType.None;
		private int cornerRadius = 5;
		private RectangleCorners rectangleCorners = RectangleCorners.All;
		private RectangleEdges rectangleEdges = RectangleEdges.All;
		private bool fillClientArea = true;
		private Color gradientColor1 = Color.White;
		private Color gradientColor2 = Color.LightGray;
		private bool gradientFill;
		private LinearGradientMode gradientMode = LinearGradientMode.Vertical;

		public BorderedPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

		public CornerReductionType CornerHeightReduction { get { return cornerHeightReduction; } set { cornerHeightReduction = value; Invalidate(); } }

		public int CornerRadius { get { return cornerRadius; } set { cornerRadius = Math.Max(0, value); Invalidate(); } }

		public RectangleCorners RectangleCorners { get { return rectangleCorners; } set { rectangleCorners = value; Invalidate(); } }

		public RectangleEdges RectangleEdges { get { return rectangleEdges; } set { rectangleEdges = value; Invalidate(); } }

		/// <summary>When true the inside of the border is filled with the gradient (if GradientFill) or BackColor.</summary>
		public bool FillClientArea { get { return fillClientArea; } set { fillClientArea = value; Invalidate(); } }

		public Color GradientColor1 { get { return gradientColor1; } set { gradientColor1 = value; Invalidate(); } }

		public Color GradientColor2 { get { return gradientColor2; } set { gradientColor2 = value; Invalidate(); } }

		public bool GradientFill { get { return gradientFill; } set { gradientFill = value; Invalidate(); } }

		public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; Invalidate(); } }

		/// <summary>The rectangle the border is drawn on.</summary>
		protected Rectangle BorderBounds
		{
			get { return new Rectangle(0, 0, Math.Max(1, ClientSize.Width - 1), Math.Max(1, ClientSize.Height - 1)); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			if (!fillClientArea || !gradientFill || ClientSize.Width <= 0 || ClientSize.Height <= 0)
				return;

			using (GraphicsPath path = CreatePath(BorderBounds))
			using (var brush = new LinearGradientBrush(ClientRectangle, gradientColor1, gradientColor2, gradientMode))
			{
				e.Graphics.FillPath(brush, path);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (ClientSize.Width <= 1 || ClientSize.Height <= 1)
				return;

			Rectangle r = BorderBounds;
			int d = 2 * Radius(r);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (var pen = new Pen(borderColor))
			{
				bool tl = Rounded(RectangleCorners.TopLeft), tr = Rounded(RectangleCorners.TopRight);
				bool bl = Rounded(RectangleCorners.BottomLeft), br = Rounded(RectangleCorners.BottomRight);
				bool top = Edge(RectangleEdges.Top), bottom = Edge(RectangleEdges.Bottom);
				bool left = Edge(RectangleEdges.Left), right = Edge(RectangleEdges.Right);

				if (top)
					e.Graphics.DrawLine(pen, r.Left + (tl ? d / 2 : 0), r.Top, r.Right - (tr ? d / 2 : 0), r.Top);
				if (bottom)
					e.Graphics.DrawLine(pen, r.Left + (bl ? d / 2 : 0), r.Bottom, r.Right - (br ? d / 2 : 0), r.Bottom);
				if (left)
					e.Graphics.DrawLine(pen, r.Left, r.Top + (tl ? d / 2 : 0), r.Left, r.Bottom - (bl ? d / 2 : 0));
				if (right)
					e.Graphics.DrawLine(pen, r.Right, r.Top + (tr ? d / 2 : 0), r.Right, r.Bottom - (br ? d / 2 : 0));

				if (tl && (top || left))
					e.Graphics.DrawArc(pen, r.Left, r.Top, d, d, 180, 90);
				if (tr && (top || right))
					e.Graphics.DrawArc(pen, r.Right - d, r.Top, d, d, 270, 90);
				if (br && (bottom || right))
					e.Graphics.DrawArc(pen, r.Right - d, r.Bottom - d, d, d, 0, 90);
				if (bl && (bottom || left))
					e.Graphics.DrawArc(pen, r.Left, r.Bottom - d, d, d, 90, 90);
			}
		}

		private bool Rounded(RectangleCorners corner)
		{
			return cornerRadius > 0 && (rectangleCorners & corner) == corner;
		}

		private bool Edge(RectangleEdges edge)
		{
			return (rectangleEdges & edge) == edge;
		}

		private int Radius(Rectangle r)
		{
			int half = Math.Min(r.Width, r.Height) / 2;
			switch (cornerHeightReduction)
			{
				case CornerReductionType.Full:
					return Math.Max(1, half);
				case CornerReductionType.All:
					return Math.Min(cornerRadius, Math.Min(r.Width, r.Height) / 4);
				default:
					return Math.Min(cornerRadius, half);
			}
		}

		private GraphicsPath CreatePath(Rectangle r)
		{
			var path = new GraphicsPath();
			int d = 2 * Radius(r);
			if (d <= 0)
			{
				path.AddRectangle(r);
				return path;
			}

			if (Rounded(RectangleCorners.TopLeft)) path.AddArc(r.Left, r.Top, d, d, 180, 90); else path.AddLine(r.Left, r.Top, r.Left, r.Top);
			if (Rounded(RectangleCorners.TopRight)) path.AddArc(r.Right - d, r.Top, d, d, 270, 90); else path.AddLine(r.Right, r.Top, r.Right, r.Top);
			if (Rounded(RectangleCorners.BottomRight)) path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
			if (Rounded(RectangleCorners.BottomLeft)) path.AddArc(r.Left, r.Bottom - d, d, d, 90, 90); else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
			path.CloseFigure();
			return path;
		}
	}
}
