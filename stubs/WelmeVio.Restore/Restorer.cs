// Stand-in for the framework's WelmeVio.Restore.Restorer: the restore engine's common part (events, destination, password, cancelling).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WelmeVio.FileCatalogue;
using WelmeVio.Replicator;
using WelmeVio.Replicator.TreeReplicator;
using WelmeVio.Restore.RestoreDestination;
using WelmeVio.Restore.RestoreDestination.Controls;
using WelmeVio.VSSInterop;
using Path = WelmeVio.Traverser.Path;

namespace WelmeVio.Restore
{
	/// <summary>
	/// Restores the selections of one catalogue. Restore() runs on the caller's thread and raises
	/// its events there. Create one through RestorerFactory.
	/// </summary>
	public abstract class Restorer
	{
		private readonly RestoreSelections selections;
		private readonly IPasswordPrompter<CatalogueID> passwordPrompter;
		private readonly List<RestoreTask> tasks = new List<RestoreTask>();
		private readonly CancelManager cancelManager = new CancelManager();

		protected Restorer(RestoreSelections selections, IPasswordPrompter<CatalogueID> passwordPrompter)
		{
			this.selections = selections;
			this.passwordPrompter = passwordPrompter;
		}

		/// <summary>What is restored: the catalogue's traversers and the user's file selections.</summary>
		public RestoreSelections Selections
		{
			get { return selections; }
		}

		/// <summary>The catalogue restored from; its BackupDestination is where the backup is read.</summary>
		public WelmeVio.FileCatalogue.FileCatalogue Catalogue
		{
			get { return selections.Traverser.FileCatalogue; }
		}

		/// <summary>The backup's password; when null, the password prompter's current one is used.</summary>
		public string Password { get; set; }

		/// <summary>Where files go; null means their original location.</summary>
		public IRestoreDestination RestoreDestination { get; set; }

		/// <summary>Gives each restored file its name (e.g. a version name); null keeps names.</summary>
		public Functional.Func<Path.Component, Path.Component> FileRenamer { get; set; }

		/// <summary>True when the machine must restart to finish (a system state restore; none here).</summary>
		public virtual bool RebootRequired
		{
			get { return false; }
		}

		/// <summary>A restorer that this one runs for part of the work; none here.</summary>
		public virtual Restorer InnerRestorer
		{
			get { return null; }
		}

		public IEnumerable<RestoreTask> Tasks
		{
			get { return tasks.ToArray(); }
		}

		protected List<RestoreTask> TaskList
		{
			get { return tasks; }
		}

		protected CancelManager CancelManager
		{
			get { return cancelManager; }
		}

		/// <summary>The password to try for a catalogue: Password, else the prompter's current one.</summary>
		protected string GetPassword(CatalogueID id)
		{
			if (Password != null)
				return Password;
			return passwordPrompter == null ? string.Empty : passwordPrompter.CurrentPassword(id) ?? string.Empty;
		}

		public abstract void Restore();

		/// <summary>The total size in bytes of the files that Restore() would copy.</summary>
		public abstract ulong GetRestoreSize();

		public abstract Control GetRestoreOptionsControl();

		public virtual RestoreDestinationType[] GetRestoreDestinationTypes()
		{
			return new RestoreDestinationType[] { RestoreDestinationType.OriginalLocation, RestoreDestinationType.AnotherFolder };
		}

		/// <summary>A new control (a Control) that lets the user pick a destination of that type.</summary>
		public virtual IRestoreDestinationControl GetRestoreDestinationControl(RestoreDestinationType type)
		{
			switch (type)
			{
				case RestoreDestinationType.OriginalLocation:
					return new OriginalLocationRestoreDestinationControl();
				case RestoreDestinationType.AnotherFolder:
					return new FolderRestoreDestinationControl();
				default:
					return new EmptyRestoreDestinationControl();
			}
		}

		/// <summary>The restore stops between files once canceller says Cancelled.</summary>
		public void RegisterCanceller(IGetCancelProperty canceller)
		{
			cancelManager.Register(canceller);
		}

		public event Action<RestoreTask> StartTask;
		public event Functional.Action<RestoreTask, TaskOutcome> EndTask;
		public event Functional.Action<Path, ulong> FileRestored;
		public event Action<string> LogMessage;
		public event Functional.Action<Path, RestoreError> Error;

		// Raised around the Windows services that VSS writers need; there are none here.
		public event EventHandler<RestoreManager.ServiceEventArgs> AttemptingServiceStart;
		public event EventHandler<RestoreManager.ServiceEventArgs> AttemptingServiceStop;
		public event EventHandler<RestoreManager.ServiceEventArgs> ServiceStarted;
		public event EventHandler<RestoreManager.ServiceEventArgs> ServiceStopped;
		public event EventHandler<RestoreManager.ServiceErrorEventArgs> ServiceStartError;
		public event EventHandler<RestoreManager.ServiceErrorEventArgs> ServiceStopError;

		// Raised per VSS component restored; there are none here.
		public event EventHandler<VssComponentVisitorArgs> VssComponentRestore;

		// Raised when a backup spans several media and the next one is needed; never here.
		public event ZipRestorer.ChangeMediumHandler ChangeBackupMediumEvent;

		protected void OnStartTask(RestoreTask task)
		{
			Action<RestoreTask> handler = StartTask;
			if (handler != null) handler(task);
		}

		protected void OnEndTask(RestoreTask task, TaskOutcome outcome)
		{
			Functional.Action<RestoreTask, TaskOutcome> handler = EndTask;
			if (handler != null) handler(task, outcome);
		}

		protected void OnFileRestored(Path path, ulong size)
		{
			Functional.Action<Path, ulong> handler = FileRestored;
			if (handler != null) handler(path, size);
		}

		protected void OnLogMessage(string message)
		{
			Action<string> handler = LogMessage;
			if (handler != null) handler(message);
		}

		protected void OnError(Path path, RestoreError error)
		{
			Functional.Action<Path, RestoreError> handler = Error;
			if (handler != null) handler(path, error);
		}
	}

	/// <summary>Something that can ask a running restore to stop (RestoreObject is one).</summary>
	public interface IGetCancelProperty
	{
		bool Cancelled { get; }

		/// <summary>Told whether cancelling is possible now (true while files are being copied).</summary>
		bool CancelEnabled { set; }

		/// <summary>Told when the restorer has seen the cancel and stopped.</summary>
		bool CancelAcknowledged { set; }
	}

	/// <summary>The cancellers registered with a restorer: the restore is cancelled once any of them says so.</summary>
	public class CancelManager
	{
		private readonly List<IGetCancelProperty> cancellers = new List<IGetCancelProperty>();

		public void Register(IGetCancelProperty canceller)
		{
			lock (cancellers)
			{
				if (canceller != null && !cancellers.Contains(canceller))
					cancellers.Add(canceller);
			}
		}

		public bool Cancelled
		{
			get
			{
				foreach (IGetCancelProperty canceller in Cancellers)
					if (canceller.Cancelled)
						return true;
				return false;
			}
		}

		public bool CancelEnabled
		{
			set
			{
				foreach (IGetCancelProperty canceller in Cancellers)
					canceller.CancelEnabled = value;
			}
		}

		public void Acknowledge()
		{
			foreach (IGetCancelProperty canceller in Cancellers)
				canceller.CancelAcknowledged = true;
		}

		private IGetCancelProperty[] Cancellers
		{
			get
			{
				lock (cancellers)
					return cancellers.ToArray();
			}
		}
	}

	public interface IProvideRestoreOptionsControl
	{
		Control GetRestoreOptionsControl();
	}
}
