/*
 * Checks that a restore's backup location can be reached by taking the folder path from the
 * catalogue's backup destination and testing that the folder exists. PerformCheck returns Good or
 * Bad and leaves the matching localized text in ResultMessage, which stays empty until the first
 * check and then holds the last one's text.
 */
using System.IO;
using WelmeVio.BA.Images;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;
using WelmeVio.Restore;
using ZalreRa.Reporting;

namespace ZalreRa.RestoreObjects.Checks
{
    /// <summary>
    /// Good when the backup location of the restorer's catalogue is a folder that can be reached
    /// now, else Bad.
    /// </summary>
    public class BackupConnectionCheck : IRestoreCheck
    {
        /// <summary>
        /// A translation must keep the {0} placeholder, which receives the folder path.
        /// </summary>
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsReachable = "The backup location {0} was found";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsNotReachable = "The backup location {0} cannot be reached";
        [LocalizedSetting]
        static string lsNoFolder = "The backup location is not a folder";

        private string resultMessage = string.Empty;

        static BackupConnectionCheck()
        {
            LocalizedSettings.Load(typeof(BackupConnectionCheck));
        }

        public CheckType CheckType
        {
            get { return CheckType.BackupLocationConnection; }
        }

        public string ResultMessage
        {
            get { return resultMessage; }
        }

        public Result PerformCheck(Restorer restorer)
        {
            string root = GetBackupRoot(restorer.Catalogue);

            // A destination with no folder path, or an empty one, is Bad without touching the
            // disk.
            if (string.IsNullOrEmpty(root))
            {
                resultMessage = lsNoFolder;
                return new Result(ResultImagesType.Bad);
            }

            // Directory.Exists is also false for an existing file or a folder that cannot be
            // accessed.
            if (!Directory.Exists(root))
            {
                resultMessage = string.Format(lsNotReachable, root);
                return new Result(ResultImagesType.Bad);
            }

            resultMessage = string.Format(lsReachable, root);
            return new Result(ResultImagesType.Good);
        }

        /// <summary>
        /// The folder the catalogue's backup is read from now, or null when its location has no
        /// folder path.
        /// </summary>
        internal static string GetBackupRoot(FileCatalogue catalogue)
        {
            // A destination without a folder path gives null here.
            IBackupDestinationWithDestinationPath location = catalogue.BackupDestination as IBackupDestinationWithDestinationPath;

            return location == null ? null : location.DestinationPath;
        }
    }
}
