using System;
using System.Linq;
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
		/// <summary>How long a UI test's thread may run; then its windows close and the test fails.</summary>
		private static readonly TimeSpan Limit = TimeSpan.FromMinutes(2);

		public static void Run(Action action)
		{
			Exception error = null;
			bool overTime = false;
			DateTime end = DateTime.Now + Limit;
			Thread thread = new Thread(() =>
			{
				// Ticks in every message loop of this thread, dialogs' too: past the limit it closes
				// every window, so that no loop and no window is left to the tests after this one.
				using (System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer())
				{
					watchdog.Interval = 200;
					watchdog.Tick += delegate
					{
						if (DateTime.Now <= end) return;
						overTime = true;
						foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
						{
							// Closed first, so that each window's own closing code runs.
							form.Close();
							form.Dispose();
						}
						Application.ExitThread();
					};
					watchdog.Start();
					try { action(); }
					catch (Exception e) { error = e; }
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			if (!thread.Join(Limit + TimeSpan.FromSeconds(30)))
			{
				// Blocked outside any message loop: the watchdog cannot run there.
				thread.Abort();
				thread.Join(TimeSpan.FromSeconds(10));
				overTime = true;
			}
			Assert.False(overTime, "UI thread did not finish within " + Limit.TotalSeconds + " seconds");
			if (error != null)
				throw new Exception("On the UI thread: " + error.Message, error);
		}

		/// <summary>
		/// Calls poll every 100 ms on the UI thread (while dialogs are open too) until it returns
		/// true, or until Run's limit ends the thread.
		/// </summary>
		public static System.Windows.Forms.Timer Poll(Func<bool> poll)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				if (poll())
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
