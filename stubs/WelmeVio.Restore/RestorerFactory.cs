// Stand-in for the framework's WelmeVio.Restore.RestorerFactory: picks the restorer for a selection.
using WelmeVio.FileCatalogue;

namespace WelmeVio.Restore
{
	public class RestorerFactory
	{
		private static readonly RestorerFactory instance = new RestorerFactory();

		public static RestorerFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A file-copy restorer. Backups with an embedded Exchange engine would get a mailbox
		/// restorer, but no catalogue here has one, so the flag changes nothing.
		/// </summary>
		public Restorer Create(RestoreSelections selections, bool hasEmbeddedExchangeEngine, IPasswordPrompter<CatalogueID> passwordPrompter)
		{
			return new PathBasedRestorer(selections, passwordPrompter);
		}
	}
}
