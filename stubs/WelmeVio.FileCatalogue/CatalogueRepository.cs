// Stand-in for the framework's WelmeVio.FileCatalogue repositories: the catalogues loaded from folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelmeVio.Activities;
using WelmeVio.Functional;
using Path = WelmeVio.Traverser.Path;

namespace WelmeVio.FileCatalogue
{
	public class CatalogueRepository
	{
		private readonly MetadataCache catalogueMetadataCache = new MetadataCache();

		public MetadataCache CatalogueMetadataCache
		{
			get { return catalogueMetadataCache; }
		}
	}

	public class FileCatalogueRepository : CatalogueRepository
	{
		private readonly IPasswordPrompter<CatalogueID> passwordPrompter;
		private readonly List<CatalogueID> ids = new List<CatalogueID>();
		private readonly Dictionary<CatalogueKey, CatalogueID> idsByKey = new Dictionary<CatalogueKey, CatalogueID>();
		private readonly Dictionary<CatalogueID, CatalogueMetadata> metadata = new Dictionary<CatalogueID, CatalogueMetadata>();
		private bool metadataCacheEnabled;
		private bool sortAscending = true;

		public FileCatalogueRepository(IPasswordPrompter<CatalogueID> passwordPrompter)
		{
			this.passwordPrompter = passwordPrompter;
		}

		public IPasswordPrompter<CatalogueID> PasswordPrompter
		{
			get { return passwordPrompter; }
		}

		/// <summary>With the cache enabled, loaded catalogues' metadata is kept in CatalogueMetadataCache.</summary>
		public void SetMetadataCacheEnabled(bool enabled)
		{
			metadataCacheEnabled = enabled;
			if (enabled)
				foreach (CatalogueID id in ids)
					CatalogueMetadataCache.Add(id, metadata[id]);
		}

		public void SortRepositoryByJobDate(bool ascending)
		{
			sortAscending = ascending;
		}

		/// <summary>Orders the catalogues by job run time, as SortRepositoryByJobDate asked.</summary>
		public void PreSortProcessing()
		{
			List<CatalogueID> sorted = sortAscending
				? ids.OrderBy(id => metadata[id].JobRunTime).ToList()
				: ids.OrderByDescending(id => metadata[id].JobRunTime).ToList();
			ids.Clear();
			ids.AddRange(sorted);
		}

		public IEnumerable<CatalogueID> GetAllCatalogueID()
		{
			return ids.ToArray();
		}

		/// <summary>
		/// Reads the catalogue files in path (and its subfolders when recursive) whose execution key
		/// is one of executionKeys (all when Nothing), at most count of them. Each backup run is
		/// added once; a run already loaded is still returned, with the file it was found in now.
		/// </summary>
		public List<KeyValuePair<CatalogueKey, Path>> LookForCatalogue(Path path, bool recursive, int count, ProgressState progressState, Maybe<IEnumerable<string>> executionKeys)
		{
			List<KeyValuePair<CatalogueKey, Path>> found = new List<KeyValuePair<CatalogueKey, Path>>();
			if (path.IsEmpty || !Directory.Exists(path.LogicalPath))
				return found;

			string[] files = Directory.GetFiles(path.LogicalPath, "*" + FileCatalogue.Extension,
				recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
			Array.Sort(files, StringComparer.Ordinal);

			for (int i = 0; i < files.Length && found.Count < count; i++)
			{
				if (progressState != null)
				{
					if (progressState.Cancelled) break;
					progressState.Progress = (int)(100L * i / files.Length);
					progressState.Text = files[i];
				}

				FileCatalogue catalogue;
				try
				{
					catalogue = FileCatalogue.Load(files[i]);
				}
				catch (Exception e) when (e is IOException || e is FormatException || e is ArgumentException || e is UnauthorizedAccessException)
				{
					continue; // not a readable catalogue
				}

				CatalogueMetadata m = catalogue.catalogueMetadata;
				if (!executionKeys.IsEmpty && !executionKeys.Value.Contains(m.ExecutionKey))
					continue;

				CatalogueKey key = m.GetCatalogueKey();
				if (!idsByKey.ContainsKey(key))
				{
					idsByKey[key] = catalogue.CatalogueID;
					ids.Add(catalogue.CatalogueID);
					metadata[catalogue.CatalogueID] = m;
					if (metadataCacheEnabled)
						CatalogueMetadataCache.Add(catalogue.CatalogueID, m);
				}
				// A run found twice in one look (say in a catalogues folder and in its backup) is
				// returned once, by the backup's own copy where there is one: the copy lies two
				// folders below the backup's root.
				int seen = found.FindIndex(f => f.Key == key);
				if (seen < 0)
					found.Add(new KeyValuePair<CatalogueKey, Path>(key, Path.FromString(files[i])));
				else if (IsBackupsOwnCopy(files[i], catalogue))
					found[seen] = new KeyValuePair<CatalogueKey, Path>(key, Path.FromString(files[i]));
			}
			return found;
		}

		private static bool IsBackupsOwnCopy(string file, FileCatalogue catalogue)
		{
			IBackupDestinationWithDestinationPath location = catalogue.BackupDestination as IBackupDestinationWithDestinationPath;
			string root = System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
			return location != null && string.Equals(System.IO.Path.GetFullPath(location.DestinationPath).TrimEnd('/', '\\'), root, StringComparison.Ordinal);
		}
	}
}
