// Stand-in for the framework's WelmeVio.FileCatalogue destination and password interfaces.
using System.Windows.Forms;

namespace WelmeVio.FileCatalogue
{
	/// <summary>A place that holds backups (a folder, a disk pool, a NAS share, a tape drive).</summary>
	public interface IBackupDestinationForFileCatalogues
	{
		/// <summary>The part of this destination that holds the path of the backup.</summary>
		object InnerDestination { get; }

		/// <summary>This kind of destination, now at the location of inner.</summary>
		IBackupDestinationForFileCatalogues WithInnerDestination(IBackupDestinationWithDestinationPath inner);
	}

	public interface IBackupDestinationWithDestinationPath : IBackupDestinationForFileCatalogues
	{
		string DestinationPath { get; set; }
	}

	public interface IPasswordPrompter<T>
	{
		/// <summary>The password known for key, or an empty string.</summary>
		string CurrentPassword(T key);

		/// <summary>Asks for key's password; false when the user cancels.</summary>
		bool PromptForPassword(T key);

		IWin32Window DialogOwner { set; }
	}
}
