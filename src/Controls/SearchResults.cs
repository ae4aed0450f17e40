using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FileInfo = WelmeVio.Traverser.FileInfo;

namespace ZalreRa.Controls
{
    /// <summary>
    /// The results of one search and where it stopped, so that RestoreUIDataProvider.
    /// PopulateSearchResults can be called again on the same object to carry on. The provider
    /// skips the catalogues before LastCatalogIndex and, in that catalogue, the matching files
    /// before LastFileIndex; it stops as soon as StopSearch is true, which happens once
    /// MaxResults files have been found. Raising MaxResults then lets the next call go on from
    /// where the last one stopped.
    /// </summary>
    public class SearchResults
    {
        private readonly SearchCriteria criteria;
        private readonly List<SearchResult> resultList = new List<SearchResult>();
        private readonly Dictionary<string, SearchResult> resultsByPath = new Dictionary<string, SearchResult>(StringComparer.OrdinalIgnoreCase);
        private int maxResults;
        private int versionsFound;
        private int catalogsSearched;

        /// <summary>
        /// A search with no limit on the number of results.
        /// </summary>
        public SearchResults(SearchCriteria criteria)
            : this(criteria, Int32.MaxValue)
        {
        }

        /// <summary>
        /// A search that stops once maxResults files have been found.
        /// </summary>
        public SearchResults(SearchCriteria criteria, int maxResults)
        {
            if (criteria == null)
                throw new ArgumentNullException("criteria");
            this.criteria = criteria;
            MaxResults = maxResults;
            LastCatalogName = String.Empty;
            LastCatalogPath = String.Empty;
            LastJobSearched = String.Empty;
        }

        public SearchCriteria Criteria
        {
            get { return criteria; }
        }

        /// <summary>
        /// The files found, in the order they were first found. A file found in several backups
        /// is one entry; see SearchResult.Versions.
        /// </summary>
        public IList<SearchResult> ResultList
        {
            get { return resultList.AsReadOnly(); }
        }

        /// <summary>
        /// The number of files after which the search stops (at least 1). It may be raised after
        /// a search stopped, to resume it.
        /// </summary>
        public int MaxResults
        {
            get { return maxResults; }
            set { maxResults = Math.Max(1, value); }
        }

        /// <summary>
        /// True once MaxResults files have been found.
        /// </summary>
        public bool StopSearch
        {
            get { return resultList.Count >= maxResults; }
        }

        /// <summary>
        /// Every copy found, counting each version of a file.
        /// </summary>
        public int VersionsFound
        {
            get { return versionsFound; }
        }

        /// <summary>
        /// The index, in the repository's catalogue order, of the catalogue the search is in or
        /// goes on with.
        /// </summary>
        public uint LastCatalogIndex { get; set; }

        /// <summary>
        /// How many of the current catalogue's files matching the wildcard have been checked.
        /// Starts again at 0 for each catalogue.
        /// </summary>
        public uint LastFileIndex { get; set; }

        /// <summary>
        /// The current catalogue's file name and folder, and its job's name and run time. A file
        /// found is recorded with these.
        /// </summary>
        public string LastCatalogName { get; set; }

        public string LastCatalogPath { get; set; }

        public string LastJobSearched { get; set; }

        public DateTime LastJobDate { get; set; }

        public int TotalCatalogsInRepository { get; set; }

        /// <summary>
        /// Catalogues searched to their end; those left out by the job criteria do not count.
        /// </summary>
        public int CatalogsSearched
        {
            get { return catalogsSearched; }
        }

        /// <summary>
        /// False when the search stopped inside the current catalogue.
        /// </summary>
        public bool EndOfCatalogReached { get; set; }

        /// <summary>
        /// False when the search stopped before the last catalogue was done; it can then be
        /// resumed.
        /// </summary>
        public bool EndOfCatalogRepositoryReached { get; set; }

        /// <summary>
        /// Moves on to the next catalogue: its files are taken from the start. searched is false
        /// for a catalogue that the job criteria left out.
        /// </summary>
        public void IncrementCatalogsSearched(bool searched)
        {
            LastCatalogIndex++;
            LastFileIndex = 0;
            if (searched)
                catalogsSearched++;
        }

        /// <summary>
        /// Records a file found in the current catalogue (LastCatalogName, LastCatalogPath,
        /// LastJobSearched, LastJobDate). A path already found in another backup gets one more
        /// version instead of a new result.
        /// </summary>
        public void AddResult(string path, FileInfo fileInfo)
        {
            SearchResult result;
            if (!resultsByPath.TryGetValue(path, out result))
            {
                result = new SearchResult(path, LastCatalogName, LastCatalogPath, LastJobSearched, LastJobDate, fileInfo, false);
                resultsByPath.Add(path, result);
                resultList.Add(result);
            }

            if (result.AddVersion(new SearchResult(path, LastCatalogName, LastCatalogPath, LastJobSearched, LastJobDate, fileInfo, true)))
                versionsFound++;
        }
    }
}
