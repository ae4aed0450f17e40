// Stand-in for the framework's WelmeVio.BA.BackupSelections.FileSelections: checked and unchecked paths.
using System.Collections.Generic;
using WelmeVio.Traverser;
using WelmeVio.Traverser.BackupSelections;

namespace WelmeVio.BA.BackupSelections
{
	/// <summary>
	/// Each entry includes or excludes a path and everything below it; the entry nearest to a path
	/// decides, so an unchecked file inside a checked folder stays out.
	/// </summary>
	public class FileSelections : ITraverserSelection
	{
		private readonly Dictionary<Path, bool> entries = new Dictionary<Path, bool>();

		public void Set(Path path, bool included)
		{
			entries[path] = included;
		}

		public void Remove(Path path)
		{
			entries.Remove(path);
		}

		public bool IsEmpty
		{
			get { return !entries.ContainsValue(true); }
		}

		public bool IsSelected(Path path)
		{
			Path nearest = null;
			foreach (Path entry in entries.Keys)
			{
				if (entry.Contains(path) && (nearest == null || entry.LogicalPath.Length > nearest.LogicalPath.Length))
					nearest = entry;
			}
			return nearest != null && entries[nearest];
		}

		/// <summary>The drive letters (or "/" for rooted paths) of the included entries.</summary>
		public string[] GetDriveList()
		{
			List<string> drives = new List<string>();
			foreach (KeyValuePair<Path, bool> entry in entries)
			{
				if (!entry.Value) continue;
				string path = entry.Key.LogicalPath;
				string drive = path.Length > 1 && path[1] == ':' ? path.Substring(0, 1).ToUpperInvariant() : (path.StartsWith("/") ? "/" : string.Empty);
				if (drive.Length > 0 && !drives.Contains(drive))
					drives.Add(drive);
			}
			return drives.ToArray();
		}
	}
}
