/*
 * Answers restore source checks with fixed results: CheckSource returns Success and CheckSelection
 * returns Unknown, whatever arguments they get.
 */
using WelmeVio.Traverser.BackupSelections;

namespace ZalreRa.RestoreObjects
{
    public class RestoreSourceChecker
    {
        public static RestoreSourceCheckType CheckSource(ISingleBackupRestoreObject restoreObject, WelmeVio.Restore.Restorer restorer)
        {
            return RestoreSourceCheckType.Success;
        }

        public static RestoreSourceCheckType CheckSelection(IRestoreObject rObj, ITraverserSelection selection)
        {
            return RestoreSourceCheckType.Unknown;
        }
    }
}
