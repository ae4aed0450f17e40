// Stand-in for the framework's WelmeVio.Traverser filters: rules that accept or refuse a file path.
using System.Text.RegularExpressions;

namespace WelmeVio.Traverser
{
	public abstract class Filter
	{
		public abstract bool Matches(Path path);

		/// <summary>Accepts what either side accepts; a null side adds nothing.</summary>
		public static Filter operator |(Filter a, Filter b)
		{
			if (a == null) return b;
			if (b == null) return a;
			return new OrFilter(a, b);
		}

		private class OrFilter : Filter
		{
			private readonly Filter a, b;

			public OrFilter(Filter a, Filter b)
			{
				this.a = a;
				this.b = b;
			}

			public override bool Matches(Path path)
			{
				return a.Matches(path) || b.Matches(path);
			}
		}
	}

	/// <summary>
	/// Wildcard match (* and ?, case-insensitive). A pattern with a folder separator is matched
	/// against the whole path, any other against the file name alone.
	/// </summary>
	public class FilePathFilterWildcard : Filter
	{
		private readonly Regex regex;
		private readonly bool wholePath;

		public FilePathFilterWildcard(string wildcard)
		{
			string pattern = string.IsNullOrEmpty(wildcard) ? "*" : wildcard;
			wholePath = pattern.IndexOf('/') >= 0 || pattern.IndexOf('\\') >= 0;
			regex = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);
		}

		public override bool Matches(Path path)
		{
			return regex.IsMatch(wholePath ? path.LogicalPath : path.Name);
		}
	}

	/// <summary>Accepts the paths that a selection holds.</summary>
	public class SelectionFilter : Filter
	{
		private readonly SelectionInfo selection;

		public SelectionFilter(SelectionInfo selection)
		{
			this.selection = selection;
		}

		public override bool Matches(Path path)
		{
			return selection != null && selection.IsSelected(path);
		}
	}
}
