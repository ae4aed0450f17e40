// Stand-in for the framework's WelmeVio.Restore.RestoreDestination: where restored files go (their original location or another folder).
using System;
using System.Collections.Generic;
using WelmeVio.Globalization;
using WelmeVio.Traverser;

namespace WelmeVio.Restore.RestoreDestination
{
	public enum RestoreDestinationType
	{
		[Description("Original location")]
		OriginalLocation,
		[Description("Another folder")]
		AnotherFolder
	}

	public interface IRestoreDestination
	{
		/// <summary>The file path that the file backed up from original is restored to.</summary>
		string GetRestorePath(Path original);
	}

	/// <summary>Each file goes back to the path it was backed up from.</summary>
	public class OriginalLocationRestoreDestination : IRestoreDestination
	{
		public string GetRestorePath(Path original)
		{
			return original.LogicalPath;
		}

		public override string ToString()
		{
			return "Original location";
		}
	}

	/// <summary>
	/// Each file goes below Folder at its original path, drive colon dropped: with folder "/tmp/out",
	/// "C:\Data\a.txt" goes to "/tmp/out/C/Data/a.txt" and "/home/u/a.txt" to "/tmp/out/home/u/a.txt".
	/// </summary>
	public class FolderRestoreDestination : IRestoreDestination
	{
		public FolderRestoreDestination(string folder)
		{
			Folder = folder ?? string.Empty;
		}

		public string Folder { get; private set; }

		public string GetRestorePath(Path original)
		{
			List<string> parts = new List<string>();
			parts.Add(Folder);
			foreach (string part in original.LogicalPath.Replace(":", string.Empty).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
				parts.Add(part);
			return System.IO.Path.Combine(parts.ToArray());
		}

		public override string ToString()
		{
			return "Folder " + Folder;
		}
	}

	/// <summary>Lets the user pick a destination; implementations are Controls.</summary>
	public interface IRestoreDestinationControl
	{
		/// <summary>Raised when the destination picked in the control changes.</summary>
		event EventHandler<RestoreDestinationChangedEventArgs> DestinationChanged;

		/// <summary>The destination picked now; null when none is complete yet (e.g. no folder typed).</summary>
		IRestoreDestination GetRestoreDestination();
	}

	public interface IProvideRestoreDestinationControls
	{
		RestoreDestinationType[] GetRestoreDestinationTypes();

		IRestoreDestinationControl GetRestoreDestinationControl(RestoreDestinationType type);
	}

	public class RestoreDestinationChangedEventArgs : EventArgs
	{
		public RestoreDestinationChangedEventArgs(IRestoreDestination destination)
		{
			Destination = destination;
		}

		/// <summary>The new destination; null when none is complete.</summary>
		public IRestoreDestination Destination { get; private set; }
	}

	/// <summary>Asks the host to show the mailbox matcher (Exchange mailbox restores; none here).</summary>
	public class MailboxMatcherEventArgs : EventArgs
	{
	}
}
