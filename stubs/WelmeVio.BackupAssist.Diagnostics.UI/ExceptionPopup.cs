// Stand-in for the framework's WelmeVio.BackupAssist.Diagnostics.UI: a window showing an unexpected error.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelmeVio.BackupAssist.Diagnostics.UI
{
	public class ExceptionPopup : Form
	{
		public ExceptionPopup(Exception exception)
		{
			if (exception == null)
				throw new ArgumentNullException("exception");

			var message = new Label
			{
				Dock = DockStyle.Top,
				Height = 48,
				Padding = new Padding(8),
				Text = "An unexpected error occurred: " + exception.Message,
				UseMnemonic = false
			};
			var details = new TextBox
			{
				Dock = DockStyle.Fill,
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Font = new Font(FontFamily.GenericMonospace, 8.25f),
				Text = exception.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
			};
			var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Size = new Size(75, 23) };
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			okButton.Location = new Point(buttons.Width - okButton.Width - 8, 6);
			buttons.Controls.Add(okButton);

			Controls.Add(details);
			Controls.Add(buttons);
			Controls.Add(message);

			Text = "Error";
			AcceptButton = okButton;
			CancelButton = okButton;
			ClientSize = new Size(560, 340);
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
		}
	}
}
