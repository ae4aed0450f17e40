using System;
using System.IO;
using WelmeVio.BA.Images;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;
using WelmeVio.Restore;
using ZalreRa.Reporting;

namespace ZalreRa.RestoreObjects.Checks
{
    /// <summary>
    /// Good when the backup location holds the copy of the catalogue of this same backup run (in
    /// its catalogue folder), else Bad: the folder then holds another backup, or none.
    /// </summary>
    public class CatalogueCheck : IRestoreCheck
    {
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsFound = "The catalogue of this backup was found in {0}";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsMissing = "The catalogue of this backup is not in {0}";

        private string resultMessage = string.Empty;

        static CatalogueCheck()
        {
            LocalizedSettings.Load(typeof(CatalogueCheck));
        }

        public CheckType CheckType
        {
            get { return CheckType.CatalogueMissing; }
        }

        public string ResultMessage
        {
            get { return resultMessage; }
        }

        public Result PerformCheck(Restorer restorer)
        {
            FileCatalogue catalogue = restorer.Catalogue;
            string root = BackupConnectionCheck.GetBackupRoot(catalogue);
            string folder = string.IsNullOrEmpty(root) ? string.Empty : Path.Combine(root, FileCatalogue.CopyFolderName);

            if (folder.Length > 0 && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*" + FileCatalogue.Extension))
                {
                    if (IsCopyOf(file, catalogue))
                    {
                        resultMessage = string.Format(lsFound, folder);
                        return new Result(ResultImagesType.Good);
                    }
                }
            }

            resultMessage = string.Format(lsMissing, string.IsNullOrEmpty(root) ? Convert.ToString(catalogue.BackupLocation) : root);
            return new Result(ResultImagesType.Bad);
        }

        /// <summary>
        /// True when the catalogue file describes the same backup run. A file that cannot be read
        /// as a catalogue is not a copy.
        /// </summary>
        private static bool IsCopyOf(string file, FileCatalogue catalogue)
        {
            try
            {
                return FileCatalogue.Load(file).Match(catalogue);
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is ArgumentException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
