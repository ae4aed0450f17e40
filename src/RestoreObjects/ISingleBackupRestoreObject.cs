/*
 * Declares a restore job that works from a single file catalogue.
 */
using WelmeVio.FileCatalogue;

namespace ZalreRa.RestoreObjects
{
    public interface ISingleBackupRestoreObject : IRestoreObject
    {
        int RenameIndex { get; set; }
        FileCatalogue Catalogue { get; }
    }
}
