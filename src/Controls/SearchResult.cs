using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WelmeVio.Restore;
using FileInfo = WelmeVio.Traverser.FileInfo;
using Path = WelmeVio.Traverser.Path;

namespace ZalreRa.Controls
{
    /// <summary>
    /// A file found by a search, or one version of it. A file result gathers every backup that
    /// holds the same path: OtherVersionsCount counts them and the result shows the newest one.
    /// A version row describes one backup's copy; its OtherVersionsCount is negative and its
    /// VersionIndex is its place among the file's versions, newest first.
    /// </summary>
    public class SearchResult
    {
        private readonly string filePath;
        private readonly List<SearchResult> versions;
        private string fileCatalogName;
        private string fileCatalogPath;
        private string backupJobName;
        private DateTime backupJobDate;
        private FileInfo fileInformation;
        private int versionIndex = -1;

        /// <summary>
        /// A version row when isVersion, otherwise a file result that has no versions yet.
        /// </summary>
        internal SearchResult(string filePath, string catalogName, string catalogPath, string jobName, DateTime jobDate, FileInfo fileInfo, bool isVersion)
        {
            this.filePath = filePath;
            this.fileCatalogName = catalogName;
            this.fileCatalogPath = catalogPath;
            this.backupJobName = jobName;
            this.backupJobDate = jobDate;
            this.fileInformation = fileInfo;
            this.versions = isVersion ? null : new List<SearchResult>();
        }

        public bool IsVersion
        {
            get { return versions == null; }
        }

        /// <summary>
        /// The number of backups holding this file for a file result; -1 for a version row.
        /// </summary>
        public int OtherVersionsCount
        {
            get { return IsVersion ? -1 : versions.Count; }
        }

        /// <summary>
        /// The versions of a file result, newest backup first; empty for a version row.
        /// </summary>
        public IList<SearchResult> Versions
        {
            get { return IsVersion ? new ReadOnlyCollection<SearchResult>(new List<SearchResult>()) : versions.AsReadOnly(); }
        }

        /// <summary>
        /// A version row's place among its file's versions (0 is the newest backup), used as the
        /// restore's rename index so versions of one file do not overwrite each other. -1 for a
        /// file result.
        /// </summary>
        public int VersionIndex
        {
            get { return versionIndex; }
        }

        public string FilePath
        {
            get { return filePath; }
        }

        public string FileName
        {
            get { return Path.FromString(filePath).Name; }
        }

        /// <summary>
        /// The name a version is restored under; a file result's plain name.
        /// </summary>
        public string FileVersionName
        {
            get { return IsVersion ? PathBasedRestorer.GetFileVersionName(FileName, versionIndex) : FileName; }
        }

        public DateTime BackupJobDate
        {
            get { return backupJobDate; }
        }

        public string BackupJobName
        {
            get { return backupJobName; }
        }

        public FileInfo FileInformation
        {
            get { return fileInformation; }
            set { fileInformation = value; }
        }

        /// <summary>
        /// The file name of the catalogue of the backup this row comes from.
        /// </summary>
        public string FileCatalogName
        {
            get { return fileCatalogName; }
        }

        /// <summary>
        /// The folder of the catalogue of the backup this row comes from.
        /// </summary>
        public string FileCatalogPath
        {
            get { return fileCatalogPath; }
        }

        /// <summary>
        /// Adds one backup's copy to a file result, keeping the versions newest first (a copy whose
        /// backup date equals another's goes after it) and renumbering them. The file
        /// result then shows the newest version. A copy from a catalogue already listed is
        /// ignored, so a search that is run over again does not count it twice.
        /// </summary>
        internal bool AddVersion(SearchResult version)
        {
            foreach (SearchResult existing in versions)
            {
                if (existing.fileCatalogName == version.fileCatalogName && existing.fileCatalogPath == version.fileCatalogPath)
                    return false;
            }

            int position = 0;
            while (position < versions.Count && versions[position].backupJobDate >= version.backupJobDate)
                position++;
            versions.Insert(position, version);

            for (int i = 0; i < versions.Count; i++)
                versions[i].versionIndex = i;

            SearchResult newest = versions[0];
            fileCatalogName = newest.fileCatalogName;
            fileCatalogPath = newest.fileCatalogPath;
            backupJobName = newest.backupJobName;
            backupJobDate = newest.backupJobDate;
            fileInformation = newest.fileInformation;
            return true;
        }

        public override string ToString()
        {
            return IsVersion ? FileVersionName + " (" + backupJobName + ", " + backupJobDate + ")" : filePath;
        }
    }
}
