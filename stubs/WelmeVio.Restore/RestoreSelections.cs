// Stand-in for the framework's WelmeVio.Restore.RestoreSelections: what to restore from one catalogue.
using System.Collections.Generic;
using WelmeVio.BA.BackupSelections;
using WelmeVio.FileCatalogue;

namespace WelmeVio.Restore
{
	public class RestoreSelections
	{
		public RestoreSelections(FileCatalogueTraverser traverser, FileSelections fileSelections)
		{
			Traverser = new CatalogueTraversers(traverser);
			FileTraverserSelections = fileSelections;
		}

		public FileSelections FileTraverserSelections { get; private set; }

		public CatalogueTraversers Traverser { get; private set; }

		/// <summary>VSS components picked for restore (none: no VSS writers here).</summary>
		public object VssSelections
		{
			get { return null; }
		}
	}

	/// <summary>The traversers of one catalogue.</summary>
	public class CatalogueTraversers : List<WelmeVio.Traverser.Traverser>
	{
		public CatalogueTraversers(FileCatalogueTraverser traverser)
		{
			Add(traverser);
			FileCatalogue = traverser.FileCatalogue;
		}

		public WelmeVio.FileCatalogue.FileCatalogue FileCatalogue { get; private set; }
	}
}
