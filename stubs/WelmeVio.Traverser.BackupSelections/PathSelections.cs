// Stand-in for the framework's WelmeVio.Traverser.BackupSelections: the paths a user picked.

namespace WelmeVio.Traverser.BackupSelections
{
	public interface ITraverserSelection
	{
		bool IsSelected(Path path);
	}

	public class PathSelections
	{
		public PathSelections(ITraverserSelection selection)
		{
			Selection = selection;
		}

		public ITraverserSelection Selection { get; private set; }
	}
}
