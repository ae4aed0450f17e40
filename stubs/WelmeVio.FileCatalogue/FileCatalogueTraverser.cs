// Stand-in for the framework's WelmeVio.FileCatalogue.FileCatalogueTraverser: walks the files that one catalogue lists.
using System.Collections.Generic;
using FileInfo = WelmeVio.Traverser.FileInfo;
using Path = WelmeVio.Traverser.Path;

namespace WelmeVio.FileCatalogue
{
	public class FileCatalogueTraverser : WelmeVio.Traverser.Traverser
	{
		private readonly IPasswordPrompter<CatalogueID> passwordPrompter;

		public FileCatalogueTraverser(string catalogueName, Path directory, IPasswordPrompter<CatalogueID> passwordPrompter)
		{
			this.passwordPrompter = passwordPrompter;
			FileCatalogue = FileCatalogue.Load(System.IO.Path.Combine(directory.LogicalPath, catalogueName));
		}

		public FileCatalogue FileCatalogue { get; private set; }

		public IPasswordPrompter<CatalogueID> PasswordPrompter
		{
			get { return passwordPrompter; }
		}

		public override IEnumerable<KeyValuePair<Path, FileInfo>> GetAllFilesAndFileInfos()
		{
			return FileCatalogue.Files;
		}
	}
}
