// Stand-in for the framework's WelmeVio.Activities: progress reports and a cancellable progress state.
using System;

namespace WelmeVio.Activities
{
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs args);

	public class ProgressEventArgs : EventArgs
	{
		public ProgressEventArgs(int progress, string text)
		{
			Progress = progress;
			Text = text;
		}

		/// <summary>Percentage done, 0 to 100.</summary>
		public int Progress { get; private set; }

		public string Text { get; private set; }
	}

	/// <summary>
	/// Shared between a worker and the window showing its progress. Every member may be used from
	/// any thread.
	/// </summary>
	public class ProgressState
	{
		private readonly object sync = new object();
		private bool cancelEnabled;
		private bool progressEnabled;
		private bool cancelled;
		private int progress;
		private string text;

		/// <summary>Whether the user may cancel (the popup shows its Cancel button).</summary>
		public bool CancelEnabled
		{
			get { lock (sync) return cancelEnabled; }
			set { lock (sync) cancelEnabled = value; }
		}

		/// <summary>Whether the work reports a percentage (the popup shows its progress bar).</summary>
		public bool ProgressEnabled
		{
			get { lock (sync) return progressEnabled; }
			set { lock (sync) progressEnabled = value; }
		}

		/// <summary>True once <see cref="Cancel"/> was called; the work should stop soon after.</summary>
		public bool Cancelled
		{
			get { lock (sync) return cancelled; }
		}

		public void Cancel()
		{
			lock (sync) cancelled = true;
		}

		/// <summary>Percentage done, kept within 0 to 100.</summary>
		public int Progress
		{
			get { lock (sync) return progress; }
			set { lock (sync) progress = Math.Max(0, Math.Min(100, value)); }
		}

		/// <summary>What the work is doing now, or null.</summary>
		public string Text
		{
			get { lock (sync) return text; }
			set { lock (sync) text = value; }
		}
	}
}
