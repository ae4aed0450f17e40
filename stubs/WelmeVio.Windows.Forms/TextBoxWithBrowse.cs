// Stand-in for the framework's WelmeVio.Windows.Forms: a text box with a Browse button and a validator.
using System;
using System.IO;
using System.Windows.Forms;
using WelmeVio.IO;

namespace WelmeVio.Windows.Forms
{
	public enum BrowseModeType
	{
		/// <summary>Browse for a local or network folder.</summary>
		Local,
		/// <summary>Browse for a file (FileBrowseTitle, FileFilter).</summary>
		File
	}

	public class TextBoxWithBrowse : UserControl
	{
		private readonly TextBox textBox;
		private readonly Button browseButton;
		private bool browseButtonIsShort;

		public TextBoxWithBrowse()
		{
			Validator = new FieldValidator();
			BrowseForText = string.Empty;
			FileBrowseTitle = string.Empty;
			FileFilter = string.Empty;

			textBox = new TextBox { Dock = DockStyle.Fill };
			textBox.TextChanged += (sender, e) => OnTextChanged(e);
			browseButton = new Button { Dock = DockStyle.Right, Text = "Browse...", Width = 75 };
			browseButton.Click += BrowseButton_Click;

			Controls.Add(textBox);
			Controls.Add(browseButton);
			Height = 25;
		}

		public override string Text
		{
			get { return textBox.Text; }
			set { textBox.Text = value; }
		}

		/// <summary>Shows "..." instead of "Browse..." on a narrow button.</summary>
		public bool BrowseButtonIsShort
		{
			get { return browseButtonIsShort; }
			set
			{
				browseButtonIsShort = value;
				browseButton.Text = value ? "..." : "Browse...";
				browseButton.Width = value ? 25 : 75;
			}
		}

		/// <summary>The folder dialog's description.</summary>
		public string BrowseForText { get; set; }

		public BrowseModeType BrowseMode { get; set; }

		public string FileBrowseTitle { get; set; }

		public string FileFilter { get; set; }

		/// <summary>When true the folder dialog is rooted at StartFolder.</summary>
		public bool IsUsingStartFolder { get; set; }

		public SpecialFolderType StartFolder { get; set; }

		public FieldValidator Validator { get; private set; }

		/// <summary>
		/// Converts and checks the text with the Validator. On success the converted text replaces
		/// it; otherwise <paramref name="error"/> says what is wrong.
		/// </summary>
		public bool ValidateText(out string error)
		{
			string converted;
			if (!Validator.Validate(Text, out converted, out error))
				return false;

			Text = converted;
			return true;
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			if (BrowseMode == BrowseModeType.File)
			{
				using (var dialog = new OpenFileDialog())
				{
					dialog.Title = FileBrowseTitle;
					dialog.Filter = FileFilter;
					dialog.FileName = Text;
					if (dialog.ShowDialog(this) == DialogResult.OK)
						Text = dialog.FileName;
				}
				return;
			}

			using (var dialog = new FolderBrowserDialog())
			{
				dialog.Description = BrowseForText;
				if (IsUsingStartFolder)
					dialog.RootFolder = FolderBrowser.ToSpecialFolder(StartFolder);
				if (Directory.Exists(Text))
					dialog.SelectedPath = Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Text = dialog.SelectedPath;
			}
		}
	}
}
