using CortexIT.Restore.RestoreDestination;
using CortexIT.Restore;
using CortexIT.Traverser.BackupSelections;
using CortexIT.Traverser;
using CortexIT.Replicator.TreeReplicator;
using CortexIT.Restore.RestoreDestination.Controls;
using CortexIT.FileCatalogue;

namespace ZalreRa.RestoreObjects
{
    /// <summary>
    /// Job restoring from one catalogue. RestoreObjects casts its jobs to this type for controls
    /// and tasks.
    /// </summary>
    public interface ISingleBackupRestoreObject : IRestoreObject
    {
        int RenameIndex { get; set; }
        FileCatalogue Catalogue { get; }
    }
}
