// Stand-in for the framework's WelmeVio.FileCatalogue.MetadataCache: the metadata of loaded catalogues, by catalogue.
using System;
using System.Collections.Generic;

namespace WelmeVio.FileCatalogue
{
	public class MetadataCache
	{
		private readonly Dictionary<CatalogueID, CatalogueMetadata> cacheMetadata = new Dictionary<CatalogueID, CatalogueMetadata>();

		public IDictionary<CatalogueID, CatalogueMetadata> CacheMetadata
		{
			get { return cacheMetadata; }
		}

		public int NumberOfCatalogue
		{
			get { return cacheMetadata.Count; }
		}

		public bool IsEmpty
		{
			get { return cacheMetadata.Count == 0; }
		}

		public DateTime MinRunTime
		{
			get
			{
				DateTime min = DateTime.MaxValue;
				foreach (CatalogueMetadata m in cacheMetadata.Values)
					if (m.JobRunTime < min) min = m.JobRunTime;
				return min;
			}
		}

		public DateTime MaxRunTime
		{
			get
			{
				DateTime max = DateTime.MinValue;
				foreach (CatalogueMetadata m in cacheMetadata.Values)
					if (m.JobRunTime > max) max = m.JobRunTime;
				return max;
			}
		}

		public void Add(CatalogueID id, CatalogueMetadata metadata)
		{
			cacheMetadata[id] = metadata;
		}

		public CatalogueMetadata GetMetadataByID(CatalogueID id)
		{
			CatalogueMetadata metadata;
			return cacheMetadata.TryGetValue(id, out metadata) ? metadata : null;
		}

		/// <summary>A new cache holding the entries that match.</summary>
		public MetadataCache Where(Func<CatalogueMetadata, bool> predicate)
		{
			MetadataCache result = new MetadataCache();
			foreach (KeyValuePair<CatalogueID, CatalogueMetadata> entry in cacheMetadata)
				if (predicate(entry.Value))
					result.Add(entry.Key, entry.Value);
			return result;
		}
	}
}
