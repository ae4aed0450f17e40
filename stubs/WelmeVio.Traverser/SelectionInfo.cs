// Stand-in for the framework's WelmeVio.Traverser.SelectionInfo: answers whether a path is selected.
using WelmeVio.Traverser.BackupSelections;

namespace WelmeVio.Traverser
{
	public class SelectionInfo
	{
		private readonly ITraverserSelection selection;
		private readonly Path root;

		private SelectionInfo(ITraverserSelection selection, Path root)
		{
			this.selection = selection;
			this.root = root;
		}

		public static SelectionInfo FromSelections(PathSelections selections)
		{
			return new SelectionInfo(selections.Selection, Path.FromString(string.Empty));
		}

		/// <summary>The part of the selection that lies below directory.</summary>
		public SelectionInfo LookupDirectory(Path directory)
		{
			return new SelectionInfo(selection, directory);
		}

		public bool IsSelected(Path path)
		{
			return selection != null && root.Contains(path) && selection.IsSelected(path);
		}
	}

	public interface ICygwinPath
	{
		string NativePath { get; }

		string CygwinPath { get; }
	}
}
