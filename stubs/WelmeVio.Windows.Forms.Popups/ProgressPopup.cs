// Stand-in for the framework's WelmeVio.Windows.Forms.Popups: a modal progress window around work on a worker thread.
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using WelmeVio.Activities;

namespace WelmeVio.Windows.Forms.Popups
{
	public class ProgressPopup : Form
	{
		private readonly string initialText;
		private readonly Label textLabel;
		private readonly ProgressBar progressBar;
		private readonly Button cancelButton;
		private readonly System.Windows.Forms.Timer pollTimer;
		private Thread worker;

		public ProgressPopup()
			: this("Please wait...")
		{
		}

		public ProgressPopup(string text)
		{
			initialText = text ?? string.Empty;
			ProgressState = new ProgressState();
			WaitInMilliseconds = 500;

			textLabel = new Label { Location = new Point(12, 12), Size = new Size(336, 32), Text = initialText };
			progressBar = new ProgressBar { Location = new Point(12, 50), Size = new Size(336, 18), Minimum = 0, Maximum = 100 };
			cancelButton = new Button { Location = new Point(273, 78), Size = new Size(75, 23), Text = "Cancel" };
			cancelButton.Click += CancelButton_Click;
			pollTimer = new System.Windows.Forms.Timer { Interval = 100 };
			pollTimer.Tick += PollTimer_Tick;

			Text = initialText;
			ClientSize = new Size(360, 112);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ControlBox = false;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			Controls.Add(textLabel);
			Controls.Add(progressBar);
			Controls.Add(cancelButton);
		}

		/// <summary>How long the work may run before the window appears.</summary>
		public int WaitInMilliseconds { get; set; }

		/// <summary>Shared with the work; it reports through it and reads Cancelled from it.</summary>
		public ProgressState ProgressState { get; private set; }

		/// <summary>
		/// Runs <paramref name="work"/>(argument, ProgressState) on a worker thread and returns when it
		/// ends. If it runs longer than WaitInMilliseconds the window is shown modally meanwhile (when
		/// no window can be shown, the call just waits). An exception from the work is rethrown here.
		/// </summary>
		public void DisplayAndRun(Action<object, ProgressState> work, object argument, IWin32Window owner)
		{
			if (work == null)
				throw new ArgumentNullException("work");

			Exception error = null;
			var thread = new Thread(() =>
			{
				try
				{
					work(argument, ProgressState);
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.Name = "ProgressPopup work";
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);

			worker = thread;
			try
			{
				thread.Start();
				if (!thread.Join(Math.Max(0, WaitInMilliseconds)))
					ShowWhileRunning(owner);
				thread.Join();
			}
			finally
			{
				worker = null;
			}

			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>Hides the window if it is still shown.</summary>
		public void UnDisplay()
		{
			if (IsDisposed)
				return;

			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(UnDisplay));
			else if (Visible)
				Hide();
		}

		private bool WorkRunning
		{
			get
			{
				Thread current = worker;
				return current != null && current.IsAlive;
			}
		}

		private void ShowWhileRunning(IWin32Window owner)
		{
			var ownerControl = owner as Control;
			if (ownerControl != null && (ownerControl.IsDisposed || ownerControl.InvokeRequired))
				owner = null;

			StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
			UpdateDisplay();
			pollTimer.Start();
			try
			{
				if (owner != null)
					ShowDialog(owner);
				else
					ShowDialog();
			}
			catch (Exception)
			{
				// No window can be shown here (no display, or a thread that cannot own one):
				// the caller waits for the work without it.
			}
			finally
			{
				pollTimer.Stop();
			}
		}

		private void UpdateDisplay()
		{
			ProgressState state = ProgressState;
			string text = state.Cancelled ? "Cancelling..." : (state.Text ?? initialText);
			if (textLabel.Text != text)
				textLabel.Text = text;

			progressBar.Visible = state.ProgressEnabled;
			progressBar.Value = state.Progress;
			cancelButton.Visible = state.CancelEnabled;
			cancelButton.Enabled = !state.Cancelled;
		}

		private void PollTimer_Tick(object sender, EventArgs e)
		{
			if (WorkRunning)
			{
				UpdateDisplay();
			}
			else
			{
				pollTimer.Stop();
				DialogResult = DialogResult.OK;
			}
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			if (ProgressState.CancelEnabled)
				ProgressState.Cancel();
			UpdateDisplay();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The window stays until the work has ended; closing it asks for cancellation instead.
			if (WorkRunning)
			{
				e.Cancel = true;
				if (ProgressState.CancelEnabled)
					ProgressState.Cancel();
			}

			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				pollTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
