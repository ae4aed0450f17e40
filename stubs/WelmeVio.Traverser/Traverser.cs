// Stand-in for the framework's WelmeVio.Traverser walkers: a source of files with their information.
using System.Collections.Generic;

namespace WelmeVio.Traverser
{
	public interface Walker
	{
		IEnumerable<KeyValuePair<Path, FileInfo>> GetAllFilesAndFileInfos();
	}

	public abstract class Traverser : Walker
	{
		public abstract IEnumerable<KeyValuePair<Path, FileInfo>> GetAllFilesAndFileInfos();

		/// <summary>The root that this traverser's paths lie below; empty for "all paths".</summary>
		public virtual Path GetPath()
		{
			return Path.FromString(string.Empty);
		}
	}

	/// <summary>Passes on only the files of the inner traverser that the filter accepts.</summary>
	public class FilterTraverser : Traverser
	{
		private readonly Filter filter;
		private readonly Traverser inner;

		public FilterTraverser(Filter filter, Traverser inner)
		{
			this.filter = filter;
			this.inner = inner;
		}

		public override IEnumerable<KeyValuePair<Path, FileInfo>> GetAllFilesAndFileInfos()
		{
			foreach (KeyValuePair<Path, FileInfo> file in inner.GetAllFilesAndFileInfos())
			{
				if (filter == null || filter.Matches(file.Key))
					yield return file;
			}
		}

		public override Path GetPath()
		{
			return inner.GetPath();
		}
	}
}
