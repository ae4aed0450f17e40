using CortexIT.BA.WrapperBA;
using CortexIT.Traverser.BackupSelections;
using CortexIT.Traverser;
using CortexIT.Traverser.Filters;

namespace ZalreRa.RestoreObjects
{
    /// <summary>
    /// For any input, CheckSource returns Success and CheckSelection returns Unknown.
    /// </summary>
    public class RestoreSourceChecker
    {
        public static RestoreSourceCheckType CheckSource(ISingleBackupRestoreObject restoreObject, CortexIT.Restore.Restorer restorer)
        {
            return RestoreSourceCheckType.Success;
        }

        public static RestoreSourceCheckType CheckSelection(IRestoreObject rObj, ITraverserSelection selection)
        {
            return RestoreSourceCheckType.Unknown;
        }
    }
}
