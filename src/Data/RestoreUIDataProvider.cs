/*
 * Loads backup file catalogues into one repository for a restore UI and runs searches over them
 * that can be resumed. Catalogues are found directly at each given URL and also inside data
 * containers opened by registered loader capabilities, which recurse into the paths each container
 * exposes. The unloader of a container is kept only while that container supplies catalogues.
 * Searches walk every catalogue and then every file, skipping up to the indices saved in the
 * SearchResults object so that a stopped search can continue where it left off. Clear replaces the
 * repository; AddRepository must run before searching has anything to walk.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using WelmeVio.Core.CapabilitiesManagement;
using IDesign.Helpers;
using WelmeVio.Functional;
using WelmeVio.Activities;

using ZalreRa.Controls;
using WelmeVio.Restore.CapabilitiesManagement;
using WelmeVio.Restore.Passwords;
using WelmeVio.FileCatalogue;
using WelmeVio.Collections;
using WelmeVio.Traverser;

namespace ZalreRa.Data
{
    public class RestoreUIDataProvider
    {
        /// <summary>
        /// The repository that every load and search uses; Clear swaps in a new one, so a
        /// MetadataCache read earlier keeps pointing at the old repository's cache.
        /// </summary>
        private FileCatalogueRepository fcr;
        /// <summary>
        /// Holds deferred unload actions for containers that yielded catalogues, which keeps those
        /// containers loaded; emptied by Clear.
        /// </summary>
        private DisposableCollection<IDisposable> disposableActions;
        /// <summary>
        /// Replaced with a new list at the start of each AddRepository call, so it holds only the
        /// keys from the most recent call.
        /// </summary>
        private List<KeyValuePair<CatalogueKey,Path>> lastLoadedCatalogueKeys = new List<KeyValuePair<CatalogueKey, Path>>();
        /// <summary>
        /// Shared with every repository and traverser this class creates.
        /// </summary>
        private IPasswordPrompter<CatalogueID> passwordPrompter;

        public RestoreUIDataProvider(IPasswordPrompter<CatalogueID> passwordPrompter)
        {
            this.passwordPrompter = passwordPrompter;
            fcr = new FileCatalogueRepository(this.passwordPrompter);
            disposableActions = new DisposableCollection<IDisposable>();
            // Enables the metadata cache and sets the sort order on the new repository.
            Open();
            // Nothing passes no execution-key filter to LookForCatalogue.
            ExecutionKeys = Maybe<IEnumerable<string>>.Nothing;
            JobToSelect_ExecutionKey = "";

        }

        public MetadataCache Metadata
        {
            get { return fcr.CatalogueMetadataCache; }
        }

        public int NumberOfCatalogs
        {
            get { return fcr.CatalogueMetadataCache.NumberOfCatalogue; }
        }

        /// <summary>
        /// Read by TryFindPathToCatalogue and AddRepository, and reset to Nothing by Clear.
        /// </summary>
        public Maybe<IEnumerable<string>> ExecutionKeys { private get; set; }
         
        /// <summary>
        /// When not blank, AddRepository first runs an extra lookup for this key, limited to one
        /// catalogue, for each URL.
        /// </summary>
        public string JobToSelect_ExecutionKey { get; set; }

        public KeyValuePair<CatalogueKey, Path> JobToSelect_KeyValuePair { get; set; }

        /// <summary>
        /// Scans with a separate repository, so fcr and its loaded catalogues stay unchanged, and
        /// allows Int32.MaxValue catalogues. On a match, path is overwritten with the match's
        /// logical path and true is returned; otherwise path is left as given.
        /// </summary>
        public bool TryFindPathToCatalogue(ref string path, CatalogueKey key, ProgressState progressState)
        {
            bool found = false;
            var repo = new FileCatalogueRepository(passwordPrompter);
            repo.SetMetadataCacheEnabled(true);
            foreach (var catKey in repo.LookForCatalogue(Path.FromString(path), true, Int32.MaxValue, progressState, ExecutionKeys))
            {
                if (catKey.Key == key)
                {
                    path = catKey.Value.LogicalPath;
                    found = true;
                    break;
                }
            }
            return found;
        }

        public event EventHandler repositoryUpdated;

        private void OnRepositoryUpdated()
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot leave a null delegate to invoke.
            EventHandler updated = repositoryUpdated;
            if (updated != null)
                EventsHelper.UnsafeFire(updated, new object[] { this, new EventArgs() });
        }

        public void Clear()
        {
            ExecutionKeys = Maybe<IEnumerable<string>>.Nothing;
            fcr = new FileCatalogueRepository(passwordPrompter);
            disposableActions.Clear();
            // Open must follow the new repository, because it configures whatever fcr currently
            // holds.
            Open();
            OnRepositoryUpdated();
        }

        public void AddRepository(string URL, int numToLoad, ProgressState progressState)
        {
            this.AddRepository(new[] { URL }, numToLoad, progressState);
        }

        public List<KeyValuePair<CatalogueKey, Path>> LastLoadedCatalogueKeys
        {
            get { return lastLoadedCatalogueKeys; }
            set { lastLoadedCatalogueKeys = value; }
        }

        public void AddRepository(string[] URLs, int numToLoad, ProgressState progressState)
        {
            lastLoadedCatalogueKeys = new List<KeyValuePair<CatalogueKey, Path>>();
            foreach (string uri in URLs)
            {
                List<KeyValuePair<CatalogueKey, Path>> obtainedCatalogueKeys = null;
                
                if (!String.IsNullOrWhiteSpace(JobToSelect_ExecutionKey))
                {
                    obtainedCatalogueKeys = AddRepositoryToFileCatalogRepository(uri, 1, progressState, Maybe<IEnumerable<string>>.Just(new[] { JobToSelect_ExecutionKey }));
                    // The break means only the first key is stored, and the list from this lookup
                    // is added exactly once. On an empty list, JobToSelect_KeyValuePair keeps its
                    // previous value.
                    foreach (var k in obtainedCatalogueKeys) //really only need to check for one key
                    {
                        JobToSelect_KeyValuePair = k;
                        lastLoadedCatalogueKeys.AddRange(obtainedCatalogueKeys);
                        break;
                    }
                }
                
                obtainedCatalogueKeys = AddRepositoryToFileCatalogRepository(uri, numToLoad, progressState, ExecutionKeys);
                lastLoadedCatalogueKeys.AddRange(obtainedCatalogueKeys);
            }

            // Runs once after all URLs are loaded, followed by a single update event.
            fcr.PreSortProcessing();
            OnRepositoryUpdated();
        }

        private List<KeyValuePair<CatalogueKey, Path>> AddRepositoryToFileCatalogRepository(string URL, int numToLoad, ProgressState progressState, Maybe<IEnumerable<string>> executionKeys)
        {
            // Catalogues found directly at the URL come first; LoadBackupContainers then appends
            // catalogues from any containers at the same URL to this same list.
            List<KeyValuePair<CatalogueKey, Path>> catalogueKeys = fcr.LookForCatalogue(Path.FromString(URL), true, numToLoad, progressState, executionKeys);
            LoadBackupContainers(URL, numToLoad, progressState, executionKeys, ref catalogueKeys);                
            return catalogueKeys;
        }

        /// <summary>
        /// numToLoad is a local countdown of the remaining quota, and each recursive call receives
        /// the quota that remains. For example, starting at 5, a first container path that yields 3
        /// keys leaves 2; a second path that yields 2 leaves 0, which stops both loops.
        /// </summary>
        private void LoadBackupContainers(string URL, int numToLoad, ProgressState progressState, Maybe<IEnumerable<string>> executionKeys, ref List<KeyValuePair<CatalogueKey, Path>> catalogueKeys)
        {
            ICollection<DataContainerLoaderCapability> DataContainerLoaderCapabilities = null;

            // If no loader capability is registered, the list passes through unchanged.
            if (CapabilityRegistry<IDataContainerLoader>.GetCapabilities(null, out DataContainerLoaderCapabilities))
            {
                foreach (DataContainerLoaderCapability DataContainerLoaderCapability in DataContainerLoaderCapabilities)
                {
                    IDisposable localUnloader = null;
                    try
                    {
                        IEnumerable<string> containerPaths = null;

                        // AskForContainerPassword is handed to the loader so it can request a
                        // password through the ContainerPasswordRequired event.
                        if (DataContainerLoaderCapability.TryLoadContainer(URL, out localUnloader, out containerPaths, AskForContainerPassword))
                        {
                            foreach (string path in containerPaths)
                            {
                                var newSubCatalogKeys = AddRepositoryToFileCatalogRepository(path, numToLoad, progressState, executionKeys); //Recursion!
                                if (newSubCatalogKeys.Count > 0)
                                {
                                    if (localUnloader != null)
                                    {
                                        //Queue data item unload for later
                                        var localUnloaderAux = localUnloader; //have to make a local copy since the clean up gets called later
                                        localUnloader = null; //Need to transfer ownership into collection
                                        disposableActions.Add(new DisposeAction(disposing => localUnloaderAux.Dispose()));
                                    }
                                    catalogueKeys.AddRange(newSubCatalogKeys);
                                    numToLoad -= newSubCatalogKeys.Count;
                                }
                                if (numToLoad <= 0) break;
                            }
                        }
                    }
                    finally
                    {
                        // Disposes the unloader when the container yielded no catalogues or an
                        // exception escaped, so a container stays loaded only while it contributes
                        // catalogues.
                        if (localUnloader != null)
                            localUnloader.Dispose();
                    }

                    if (numToLoad <= 0) break;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when there is no handler or the handler leaves Password null.
        /// </summary>
        private string AskForContainerPassword(string containerId)
        {
            PasswordRequestArgs args = new PasswordRequestArgs(containerId);
            FireContainerPasswordRequired(args);
            return args.Password == null ? String.Empty : args.Password;
        }

        public void Open()
        {
            fcr.SetMetadataCacheEnabled(true);
            fcr.SortRepositoryByJobDate(false);
        }

        /// <summary>
        /// Uses an exact string equality match against each job name in the criteria.
        /// </summary>
        private bool BackupJobNameInSearchCriteria(string BackupJobName, SearchCriteria Criteria)
        {
            foreach (string JobName in Criteria.JobNames)
            {
                if (BackupJobName == JobName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each result that lacks file info, walks its catalogue filtered by the result's own
        /// path used as a wildcard pattern. The last matching entry wins, and the field stays null
        /// when nothing matches.
        /// </summary>
        public void PopulateSearchResultsListWithFileInfo(SearchResults Results)
        {
            foreach (SearchResult result in Results.ResultList)
            {
                if (result.FileInformation == null)
                {
                    FilePathFilterWildcard filterFromSearchCriteria = new FilePathFilterWildcard(result.FilePath);
                    FileCatalogueTraverser fileCatTraverser = new FileCatalogueTraverser(result.FileCatalogName, Path.FromString(result.FileCatalogPath), passwordPrompter);

                    foreach (KeyValuePair<Path, WelmeVio.Traverser.FileInfo> PathFileInfo in new FilterTraverser(filterFromSearchCriteria, fileCatTraverser).GetAllFilesAndFileInfos())
                    {
                        result.FileInformation = PathFileInfo.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Continues a paged search: catalogues whose position is below LastCatalogIndex are
        /// skipped. With LastCatalogIndex 2, positions 0 and 1 are passed over and searching starts
        /// at the third catalogue. EndOfCatalogRepositoryReached stays true unless StopSearch ends
        /// the loop early.
        /// </summary>
        public void PopulateSearchResults(SearchResults Results)
        {
            uint CatalogueIDIndex = 0;

            Results.EndOfCatalogRepositoryReached = true;
            Results.TotalCatalogsInRepository = fcr.CatalogueMetadataCache.NumberOfCatalogue;

            foreach (CatalogueID CatID in fcr.GetAllCatalogueID())
            {
                if (CatalogueIDIndex >= Results.LastCatalogIndex)
                {
                    //Metadata - Need to get job and other data from catalogue repository here since search result data have none
                    CatalogueMetadata catalogueMetadata = fcr.CatalogueMetadataCache.GetMetadataByID(CatID);

                    // Without job criteria every catalogue is searched; with them, only catalogues
                    // whose job name is listed are searched, and the rest are counted with false.
                    if (!Results.Criteria.AreJobCriteria || BackupJobNameInSearchCriteria(catalogueMetadata.JobName, Results.Criteria))
                    {
                        // These fields are what PopulateSearchResultsFromCatalog reads to open the
                        // catalogue, so they must be set before that call.
                        Results.LastCatalogName = CatID.Name.ToString();
                        Results.LastCatalogPath = CatID.Directory.LogicalPath.ToString();
                        Results.LastJobSearched = catalogueMetadata.JobName;
                        Results.LastJobDate = catalogueMetadata.JobRunTime;

                        PopulateSearchResultsFromCatalog(Results);

                        // A catalogue whose search was cut short by StopSearch is not counted as
                        // searched.
                        if (!Results.StopSearch)
                            Results.IncrementCatalogsSearched(true);
                    }
                    else
                        Results.IncrementCatalogsSearched(false);
                }

                // Checked after every catalogue, including the ones skipped by index.
                if (Results.StopSearch)
                {
                    Results.EndOfCatalogRepositoryReached = false;
                    break;
                }

                CatalogueIDIndex++;
            }
        }

        private void PopulateSearchResultsFromCatalog(SearchResults Results)
        {
            Traverser fileCatTraverser = new FileCatalogueTraverser(Results.LastCatalogName, Path.FromString(Results.LastCatalogPath), passwordPrompter);
            // Wraps the catalogue traverser so only paths matching the criteria wildcard are
            // walked.
            fileCatTraverser = new FilterTraverser(new FilePathFilterWildcard(Results.Criteria.WildCard.ToString()), fileCatTraverser);

            uint PathIndex = 0;
            Results.EndOfCatalogReached = true;

            foreach (KeyValuePair<Path, WelmeVio.Traverser.FileInfo> PathFileInfo in fileCatTraverser.GetAllFilesAndFileInfos())
            {
                // LastFileIndex is the resume point and grows with every file examined, whether or
                // not it matched. With LastFileIndex 10, the first ten files are skipped; after
                // files 10 to 14 are checked, it is 15.
                if (PathIndex>= Results.LastFileIndex)
                {
                    bool Condition = true;

                    if (Results.Criteria.AreDateCriteria)
                    {
                        // Both date bounds are inclusive.
                        Condition = PathFileInfo.Value.ModificationTime >= Results.Criteria.MinDate;
                        if (Condition) Condition = PathFileInfo.Value.ModificationTime <= Results.Criteria.MaxDate;
                    }

                    if (Results.Criteria.AreSizeCriteria)
                    {
                        // A negative bound disables that side. The size goes through its string
                        // form into a long. With MinSize 100 and MaxSize -1, a 50-byte file is
                        // rejected and a 5000-byte file is kept.
                        if (Condition && Results.Criteria.MinSize > -1) Condition = long.Parse(PathFileInfo.Value.Size.ToString()) >= Results.Criteria.MinSize;
                        if (Condition && Results.Criteria.MaxSize > -1) Condition = long.Parse(PathFileInfo.Value.Size.ToString()) <= Results.Criteria.MaxSize;
                    }

                    if (Condition)
                    {
                        Results.AddResult(PathFileInfo.Key.LogicalPath.ToString(), PathFileInfo.Value);
                    }

                    Results.LastFileIndex++;
                }

                if (Results.StopSearch)
                {
                    Results.EndOfCatalogReached = false;
                    break;
                }

                PathIndex++;
            }
        }

        public bool ContainsCatalogueID(CatalogueID catalogueID)
        {
            // Linear scan over every loaded catalogue ID, comparing with ==.
            foreach (CatalogueID cID in fcr.GetAllCatalogueID())
            {
                if (cID == catalogueID) return true;
            }

            return false;
        }

        /// <summary>
        /// The explicit backing field lets FireContainerPasswordRequired invoke the handlers
        /// directly.
        /// </summary>
        private EventHandler<PasswordRequestArgs> _containerPasswordRequired;

        public event EventHandler<PasswordRequestArgs> ContainerPasswordRequired
        {
            add { _containerPasswordRequired += value; }
            remove { _containerPasswordRequired -= value; }
        }

        private void FireContainerPasswordRequired(PasswordRequestArgs args)
        {
            // When no handler is attached, args.Password is never set, and AskForContainerPassword
            // then returns an empty string.
            EventHandler<PasswordRequestArgs> containerPasswordRequired = _containerPasswordRequired;
            if (containerPasswordRequired != null)
                containerPasswordRequired(this, args);
        }
    }
}
