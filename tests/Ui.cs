using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalreRa.Tests
{
	/// <summary>Runs test code on an STA thread, as the program runs its windows.</summary>
	public static class Ui
	{
		public static void Run(Action action)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				try { action(); }
				catch (Exception e) { error = e; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "UI thread did not finish");
			if (error != null)
				throw new Exception("On the UI thread: " + error.Message, error);
		}

		/// <summary>
		/// Calls poll every 100 ms on the UI thread (while dialogs are open too) until it returns
		/// true or 20 seconds pass.
		/// </summary>
		public static System.Windows.Forms.Timer Poll(Func<bool> poll)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			DateTime end = DateTime.Now.AddSeconds(20);
			timer.Interval = 100;
			timer.Tick += delegate
			{
				if (poll() || DateTime.Now > end)
					timer.Stop();
			};
			timer.Start();
			return timer;
		}

		/// <summary>The open form of type T, or null.</summary>
		public static T OpenForm<T>() where T : Form
		{
			foreach (Form form in Application.OpenForms)
				if (form is T && form.Visible)
					return (T)form;
			return null;
		}

		/// <summary>
		/// Answers the toolkit's open folder dialog with path, as a user picking that folder would.
		/// </summary>
		public static bool ChooseFolder(string path)
		{
			foreach (Form form in Application.OpenForms)
			{
				FieldInfo owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
				FolderBrowserDialog dialog = owner == null ? null : owner.GetValue(form) as FolderBrowserDialog;
				if (dialog == null || !form.Visible)
					continue;
				dialog.SelectedPath = path;
				form.DialogResult = DialogResult.OK;
				return true;
			}
			return false;
		}

		public static Control Find(Control parent, string name)
		{
			Control[] found = parent.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}
	}
}
