// Stand-in for the framework's WelmeVio.Traverser.Path: a file or folder path as the catalogue records it.
using System;
using System.Collections.Generic;

namespace WelmeVio.Traverser
{
	public class Path
	{
		private readonly string logicalPath;

		public Path(string logicalPath)
		{
			this.logicalPath = logicalPath ?? string.Empty;
		}

		public static Path FromString(string path)
		{
			return new Path(path);
		}

		public string LogicalPath
		{
			get { return logicalPath; }
		}

		public bool IsEmpty
		{
			get { return logicalPath.Length == 0; }
		}

		/// <summary>The path's parts, without separators; a leading "/" is kept as a part of its own.</summary>
		public string[] Parts
		{
			get
			{
				List<string> parts = new List<string>(logicalPath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries));
				if (logicalPath.StartsWith("/"))
					parts.Insert(0, "/");
				return parts.ToArray();
			}
		}

		public string Name
		{
			get { return System.IO.Path.GetFileName(logicalPath.TrimEnd('/', '\\').Replace('\\', '/')); }
		}

		/// <summary>True when other is this path or lies below it.</summary>
		public bool Contains(Path other)
		{
			string a = Normalize(logicalPath), b = Normalize(other.logicalPath);
			if (a.Length == 0 || a == b) return true;
			return b.StartsWith(a.EndsWith("/") ? a : a + "/", StringComparison.OrdinalIgnoreCase);
		}

		private static string Normalize(string p)
		{
			string n = p.Replace('\\', '/');
			return n.Length > 1 ? n.TrimEnd('/') : n;
		}

		public override bool Equals(object obj)
		{
			Path other = obj as Path;
			return other != null && string.Equals(Normalize(logicalPath), Normalize(other.logicalPath), StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return Normalize(logicalPath).ToLowerInvariant().GetHashCode();
		}

		public override string ToString()
		{
			return logicalPath;
		}

		/// <summary>One name in a path, such as a file name.</summary>
		public class Component
		{
			private readonly string name;

			public Component(string name)
			{
				this.name = name;
			}

			public override string ToString()
			{
				return name;
			}
		}
	}
}
