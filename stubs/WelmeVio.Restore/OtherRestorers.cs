// Stand-in for the framework's WelmeVio.Restore mailbox and zip restorers: Exchange mailboxes and multi-medium zip backups (neither exists here, so neither is created).
using System;
using WelmeVio.FileCatalogue;
using WelmeVio.Restore.RestoreDestination;

namespace WelmeVio.Restore
{
	/// <summary>Restores Exchange mailboxes; asks its host to show the mailbox matcher.</summary>
	public abstract class MailboxRestorer : Restorer
	{
		protected MailboxRestorer(RestoreSelections selections, IPasswordPrompter<CatalogueID> passwordPrompter)
			: base(selections, passwordPrompter)
		{
		}

		public event EventHandler<MailboxMatcherEventArgs> MailboxMatcherEvent;

		public void LaunchMailboxMatcher(bool show)
		{
			EventHandler<MailboxMatcherEventArgs> handler = MailboxMatcherEvent;
			if (show && handler != null)
				handler(this, new MailboxMatcherEventArgs());
		}
	}

	/// <summary>Restores from zip files spread over several media.</summary>
	public abstract class ZipRestorer : Restorer
	{
		public delegate void ChangeMediumHandler(object sender, ChangeMediumEventArgs e);

		protected ZipRestorer(RestoreSelections selections, IPasswordPrompter<CatalogueID> passwordPrompter)
			: base(selections, passwordPrompter)
		{
		}
	}

	/// <summary>The next medium of a backup is needed.</summary>
	public class ChangeMediumEventArgs : EventArgs
	{
	}
}
