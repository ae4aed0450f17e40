// Stand-in for the framework's WelmeVio.Restore.Passwords: password requests and the prompters that ask the user.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;

namespace WelmeVio.Restore.Passwords
{
	/// <summary>A container (e.g. an encrypted image) needs its password; a handler fills Password.</summary>
	public class PasswordRequestArgs : EventArgs
	{
		public PasswordRequestArgs(string containerId)
		{
			ContainerId = containerId;
		}

		public string ContainerId { get; private set; }

		public string Password { get; set; }
	}

	/// <summary>Asks the user for a password in a small modal dialog. Remembers the password entered at the last prompt.</summary>
	public class PasswordPrompter<T> : IPasswordPrompter<T>
	{
		private readonly object sync = new object();
		private bool hasLast;
		private T lastKey;
		private string lastPassword;

		/// <summary>The dialog's owner; when it is a control of another thread, the dialog is shown on that thread.</summary>
		public IWin32Window DialogOwner { get; set; }

		public string CurrentPassword(T key)
		{
			lock (sync)
				return hasLast && EqualityComparer<T>.Default.Equals(lastKey, key) ? lastPassword : string.Empty;
		}

		public bool PromptForPassword(T key)
		{
			string password = null;
			Control owner = DialogOwner as Control;
			MethodInvoker ask = delegate { password = Ask(Describe(key), DialogOwner); };
			if (owner != null && owner.InvokeRequired)
				owner.Invoke(ask);
			else
				ask();

			if (password == null)
				return false;
			lock (sync)
			{
				lastKey = key;
				lastPassword = password;
				hasLast = true;
			}
			return true;
		}

		/// <summary>The question the dialog asks for key.</summary>
		protected virtual string Describe(T key)
		{
			return string.Format("Enter the password for {0}:", key);
		}

		/// <summary>Shows the dialog; the password entered, or null when cancelled.</summary>
		private static string Ask(string question, IWin32Window owner)
		{
			using (PasswordForm form = new PasswordForm(question))
				return form.ShowDialog(owner) == DialogResult.OK ? form.Password : null;
		}
	}

	/// <summary>Asks for the password of a backup, naming its catalogue.</summary>
	public class CataloguePasswordPrompter : PasswordPrompter<CatalogueID>
	{
		protected override string Describe(CatalogueID key)
		{
			return string.Format("The backup of catalogue {0} (in {1}) is password protected.\r\nEnter its password:", key.Name, key.Directory);
		}
	}

	/// <summary>Remembers the last password entered for each key; asks through the inner prompter.</summary>
	public class CachingPasswordPrompter<T> : IPasswordPrompter<T>
	{
		private readonly IPasswordPrompter<T> inner;
		private readonly Dictionary<T, string> passwords = new Dictionary<T, string>();

		public CachingPasswordPrompter(IPasswordPrompter<T> inner)
		{
			this.inner = inner;
		}

		public IWin32Window DialogOwner
		{
			set { inner.DialogOwner = value; }
		}

		/// <summary>The last password entered for key, or an empty string.</summary>
		public string CurrentPassword(T key)
		{
			string password;
			lock (passwords)
				return key != null && passwords.TryGetValue(key, out password) ? password : string.Empty;
		}

		public bool PromptForPassword(T key)
		{
			if (!inner.PromptForPassword(key))
				return false;
			lock (passwords)
				passwords[key] = inner.CurrentPassword(key);
			return true;
		}
	}

	/// <summary>The password dialog: a question, a masked box, OK and Cancel.</summary>
	internal class PasswordForm : Form
	{
		private readonly TextBox passwordTextBox = new TextBox();

		public PasswordForm(string question)
		{
			Text = "Password required";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(360, 134);

			Label questionLabel = new Label();
			questionLabel.Text = question;
			questionLabel.Location = new Point(12, 10);
			questionLabel.Size = new Size(336, 52);

			passwordTextBox.Name = "passwordTextBox";
			passwordTextBox.UseSystemPasswordChar = true;
			passwordTextBox.PasswordChar = '*';
			passwordTextBox.Location = new Point(12, 66);
			passwordTextBox.Width = 336;

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(192, 98);

			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(273, 98);

			Controls.Add(questionLabel);
			Controls.Add(passwordTextBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public string Password
		{
			get { return passwordTextBox.Text; }
		}
	}
}
