using System;
using System.Collections.Generic;
using WelmeVio.BA.BackupSelections;
using WelmeVio.FileCatalogue;
using WelmeVio.Restore;
using ZalreRa.RestoreObjects;
using Path = WelmeVio.Traverser.Path;

namespace ZalreRa.Controls.SearchAll
{
    /// <summary>
    /// The Search restore mode: restores the checked search results, each from the newest backup
    /// that holds it. The files of one backup go into one restore job; the jobs of several backups
    /// are combined.
    /// </summary>
    public class SearchRestoreObjectProvider : IProvideRestoreObject
    {
        private readonly IPasswordPrompter<CatalogueID> passwordPrompter;
        private List<SearchResult> checkedResults = new List<SearchResult>();

        public SearchRestoreObjectProvider()
            : this(MainFormController.PasswordPrompterInstance)
        {
        }

        public SearchRestoreObjectProvider(IPasswordPrompter<CatalogueID> passwordPrompter)
        {
            this.passwordPrompter = passwordPrompter;
        }

        public RestoreModeType RestoreModeType
        {
            get { return RestoreModeType.Search; }
        }

        public bool IsRestoreAllowed
        {
            get { return checkedResults.Count > 0; }
        }

        public event EventHandler SelectionsChanged;

        /// <summary>
        /// Replaces the results to restore and tells listeners.
        /// </summary>
        public void SetCheckedResults(IEnumerable<SearchResult> results)
        {
            checkedResults = results == null ? new List<SearchResult>() : new List<SearchResult>(results);
            OnSelectionsChanged();
        }

        public IRestoreObject GetRestoreObject()
        {
            // One job a backup, in the order the backups are first met among the checked results.
            List<string> catalogueOrder = new List<string>();
            Dictionary<string, List<SearchResult>> resultsByCatalogue = new Dictionary<string, List<SearchResult>>();
            foreach (SearchResult result in checkedResults)
            {
                string catalogue = CatalogueKeyOf(result);
                if (!resultsByCatalogue.ContainsKey(catalogue))
                {
                    resultsByCatalogue.Add(catalogue, new List<SearchResult>());
                    catalogueOrder.Add(catalogue);
                }
                resultsByCatalogue[catalogue].Add(result);
            }

            ZalreRa.RestoreObjects.RestoreObjects restoreObjects = new ZalreRa.RestoreObjects.RestoreObjects();
            foreach (string catalogue in catalogueOrder)
            {
                restoreObjects.AddRestoreObject(CreateRestoreObject(resultsByCatalogue[catalogue], passwordPrompter));
            }
            return restoreObjects;
        }

        private static string CatalogueKeyOf(SearchResult result)
        {
            return result.FileCatalogPath + "\n" + result.FileCatalogName;
        }

        /// <summary>
        /// A restore job for the given files, which must all come from the same catalogue (the
        /// first one's).
        /// </summary>
        internal static RestoreObject CreateRestoreObject(IList<SearchResult> results, IPasswordPrompter<CatalogueID> passwordPrompter)
        {
            SearchResult first = results[0];
            FileCatalogueTraverser traverser = new FileCatalogueTraverser(first.FileCatalogName, Path.FromString(first.FileCatalogPath), passwordPrompter);

            FileSelections fileSelections = new FileSelections();
            foreach (SearchResult result in results)
            {
                fileSelections.Set(Path.FromString(result.FilePath), true);
            }

            return new RestoreObject(new RestoreSelections(traverser, fileSelections), passwordPrompter);
        }

        private void OnSelectionsChanged()
        {
            EventHandler handler = SelectionsChanged;
            if (handler != null)
                handler(this, new EventArgs());
        }
    }
}
