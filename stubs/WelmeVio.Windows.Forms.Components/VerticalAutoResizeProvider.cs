// Stand-in for the framework's WelmeVio.Windows.Forms.Components: keeps chosen controls as tall as their content.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeVio.Windows.Forms.Components
{
	/// <summary>
	/// For each control with VerticalAutoResizeEnabled, sets the height to fit its content whenever
	/// its text, font, padding or width changes: wrapped text for labels, buttons and multi-line
	/// text boxes, the lowest visible child for containers. The margin is added; the height never
	/// goes below the minimum height.
	/// </summary>
	[ProvideProperty("VerticalAutoResizeEnabled", typeof(Control))]
	[ProvideProperty("VerticalAutoResizeMargin", typeof(Control))]
	[ProvideProperty("VerticalAutoResizeMinimumHeight", typeof(Control))]
	public class VerticalAutoResizeProvider : Component, ISupportInitialize, IExtenderProvider
	{
		private sealed class Entry
		{
			public bool Enabled;
			public int Margin;
			public int MinimumHeight;
			public bool Resizing;
		}

		private readonly Dictionary<Control, Entry> entries = new Dictionary<Control, Entry>();
		private bool initializing;

		public bool CanExtend(object extendee)
		{
			return extendee is Control;
		}

		public bool GetVerticalAutoResizeEnabled(Control control)
		{
			return GetEntry(control).Enabled;
		}

		public void SetVerticalAutoResizeEnabled(Control control, bool value)
		{
			Entry entry = GetEntry(control);
			if (entry.Enabled == value)
				return;

			entry.Enabled = value;
			if (value)
				Hook(control);
			else
				Unhook(control);
			Fit(control);
		}

		public int GetVerticalAutoResizeMargin(Control control)
		{
			return GetEntry(control).Margin;
		}

		public void SetVerticalAutoResizeMargin(Control control, int value)
		{
			GetEntry(control).Margin = value;
			Fit(control);
		}

		public int GetVerticalAutoResizeMinimumHeight(Control control)
		{
			return GetEntry(control).MinimumHeight;
		}

		public void SetVerticalAutoResizeMinimumHeight(Control control, int value)
		{
			GetEntry(control).MinimumHeight = value;
			Fit(control);
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			foreach (Control control in new List<Control>(entries.Keys))
				Fit(control);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (KeyValuePair<Control, Entry> pair in entries)
				{
					if (pair.Value.Enabled)
						Unhook(pair.Key);
				}
				entries.Clear();
			}
			base.Dispose(disposing);
		}

		private Entry GetEntry(Control control)
		{
			if (control == null)
				throw new ArgumentNullException("control");

			Entry entry;
			if (!entries.TryGetValue(control, out entry))
			{
				entry = new Entry();
				entries.Add(control, entry);
			}
			return entry;
		}

		private void Hook(Control control)
		{
			control.TextChanged += Content_Changed;
			control.FontChanged += Content_Changed;
			control.PaddingChanged += Content_Changed;
			control.SizeChanged += Content_Changed;
			control.Layout += Control_Layout;
		}

		private void Unhook(Control control)
		{
			control.TextChanged -= Content_Changed;
			control.FontChanged -= Content_Changed;
			control.PaddingChanged -= Content_Changed;
			control.SizeChanged -= Content_Changed;
			control.Layout -= Control_Layout;
		}

		private void Content_Changed(object sender, EventArgs e)
		{
			Fit((Control)sender);
		}

		private void Control_Layout(object sender, LayoutEventArgs e)
		{
			var control = (Control)sender;
			if (control.Controls.Count > 0)
				Fit(control);
		}

		private void Fit(Control control)
		{
			Entry entry;
			if (initializing || !entries.TryGetValue(control, out entry) || !entry.Enabled || entry.Resizing)
				return;

			int content = ContentHeight(control);
			if (content < 0)
				return;

			int height = Math.Max(entry.MinimumHeight, content + entry.Margin);
			if (height == control.Height)
				return;

			entry.Resizing = true;
			try
			{
				control.Height = height;
			}
			finally
			{
				entry.Resizing = false;
			}
		}

		/// <summary>The height the content needs, borders and padding included; -1 when it cannot be measured yet.</summary>
		private static int ContentHeight(Control control)
		{
			int border = control.Height - control.ClientSize.Height;

			if (control.Controls.Count > 0 && !(control is TextBoxBase))
			{
				int bottom = 0;
				foreach (Control child in control.Controls)
				{
					if (ControlVisibility.IsSetVisible(child))
						bottom = Math.Max(bottom, child.Bottom + child.Margin.Bottom);
				}
				return bottom + control.Padding.Bottom + border;
			}

			int width = control.ClientSize.Width - control.Padding.Horizontal;
			if (width <= 0)
				return -1;

			var flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
			var label = control as Label;
			if (control is TextBoxBase || (label != null && !label.UseMnemonic))
				flags |= TextFormatFlags.NoPrefix;

			string text = control.Text ?? string.Empty;
			if (text.Length == 0 || text.EndsWith("\n"))
				text += " ";

			Size size = TextRenderer.MeasureText(text, control.Font, new Size(width, int.MaxValue), flags);
			return size.Height + control.Padding.Vertical + border;
		}
	}
}
