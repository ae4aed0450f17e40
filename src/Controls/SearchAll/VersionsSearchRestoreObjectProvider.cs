using System;
using System.Collections.Generic;
using WelmeVio.FileCatalogue;
using ZalreRa.RestoreObjects;

namespace ZalreRa.Controls.SearchAll
{
    /// <summary>
    /// The VersionsSearch restore mode: restores the checked versions of a file, one restore job
    /// a version. Each job renames the file with the version's index, so that versions of one
    /// file restored to the same folder do not overwrite each other.
    /// </summary>
    public class VersionsSearchRestoreObjectProvider : IProvideRestoreObject
    {
        private readonly IPasswordPrompter<CatalogueID> passwordPrompter;
        private List<SearchResult> checkedVersions = new List<SearchResult>();

        public VersionsSearchRestoreObjectProvider()
            : this(MainFormController.PasswordPrompterInstance)
        {
        }

        public VersionsSearchRestoreObjectProvider(IPasswordPrompter<CatalogueID> passwordPrompter)
        {
            this.passwordPrompter = passwordPrompter;
        }

        public RestoreModeType RestoreModeType
        {
            get { return RestoreModeType.VersionsSearch; }
        }

        public bool IsRestoreAllowed
        {
            get { return checkedVersions.Count > 0; }
        }

        public event EventHandler SelectionsChanged;

        /// <summary>
        /// Replaces the versions to restore (version rows of SearchResult.Versions) and tells
        /// listeners.
        /// </summary>
        public void SetCheckedVersions(IEnumerable<SearchResult> versions)
        {
            checkedVersions = versions == null ? new List<SearchResult>() : new List<SearchResult>(versions);
            OnSelectionsChanged();
        }

        public IRestoreObject GetRestoreObject()
        {
            ZalreRa.RestoreObjects.RestoreObjects restoreObjects = new ZalreRa.RestoreObjects.RestoreObjects();
            foreach (SearchResult version in checkedVersions)
            {
                RestoreObject restoreObject = SearchRestoreObjectProvider.CreateRestoreObject(new[] { version }, passwordPrompter);
                // A file result (not a version row) has index -1 and keeps its name.
                restoreObject.RenameIndex = version.VersionIndex;
                restoreObjects.AddRestoreObject(restoreObject);
            }
            return restoreObjects;
        }

        private void OnSelectionsChanged()
        {
            EventHandler handler = SelectionsChanged;
            if (handler != null)
                handler(this, new EventArgs());
        }
    }
}
