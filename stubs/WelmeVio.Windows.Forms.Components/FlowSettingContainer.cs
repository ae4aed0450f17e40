// Stand-in for the framework's WelmeVio.Windows.Forms.Components: a panel that fits its height to its children.
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components
{
	public class FlowSettingContainer : Panel
	{
		private bool resizing;
		private Color normalBackColor = Color.White;
		private Color alternateBackColor = Color.Lavender;
		private bool alternateBackColorActive;

		/// <summary>When true the height follows the lowest visible child (plus ResizeMargin), never below MinSize.</summary>
		public bool AllowAutoResize { get; set; }

		public int MinSize { get; set; }

		public int ResizeMargin { get; set; }

		/// <summary>The container's colour, and every other child's when AlternateBackColorActive.</summary>
		public Color NormalBackColor
		{
			get { return normalBackColor; }
			set { normalBackColor = value; ApplyBackColors(); }
		}

		public Color AlternateBackColor
		{
			get { return alternateBackColor; }
			set { alternateBackColor = value; ApplyBackColors(); }
		}

		/// <summary>When true children are coloured NormalBackColor and AlternateBackColor in turn, top to bottom.</summary>
		public bool AlternateBackColorActive
		{
			get { return alternateBackColorActive; }
			set { alternateBackColorActive = value; ApplyBackColors(); }
		}

		/// <summary>When set, children are kept in this order (compared as Controls).</summary>
		public IComparer Comparer { get; set; }

		/// <summary>When true, focusing a child does not scroll the container.</summary>
		public bool ScrollLocked { get; set; }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (Comparer != null)
			{
				Control[] sorted = Controls.Cast<Control>().ToArray();
				Array.Sort(sorted, Comparer);
				for (int i = 0; i < sorted.Length; i++)
					Controls.SetChildIndex(sorted[i], i);
			}
			ApplyBackColors();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			ApplyBackColors();

			if (!AllowAutoResize || resizing)
				return;

			int bottom = 0;
			foreach (Control child in Controls)
			{
				if (ControlVisibility.IsSetVisible(child))
					bottom = Math.Max(bottom, child.Bottom + child.Margin.Bottom);
			}

			int height = Math.Max(MinSize, bottom + Padding.Bottom + ResizeMargin);
			if (height != Height)
			{
				resizing = true;
				try
				{
					Height = height;
				}
				finally
				{
					resizing = false;
				}
			}
		}

		protected override Point ScrollToControl(Control activeControl)
		{
			return ScrollLocked ? DisplayRectangle.Location : base.ScrollToControl(activeControl);
		}

		private void ApplyBackColors()
		{
			BackColor = normalBackColor;
			if (!alternateBackColorActive)
				return;

			int index = 0;
			foreach (Control child in Controls.Cast<Control>().Where(ControlVisibility.IsSetVisible).OrderBy(c => c.Top))
				child.BackColor = index++ % 2 == 0 ? normalBackColor : alternateBackColor;
		}
	}
}
