using System;
using System.Collections.Generic;
using CortexIT.Restore;
using Traverser = CortexIT.Traverser;
using CortexIT.Replicator.TreeReplicator;
using CortexIT.Activities;
using ZalreRa.RestoreObjects.Checks;
using CortexIT.Restore.RestoreDestination;
using CortexIT.FileCatalogue;
using ZalreRa.Reporting;

namespace ZalreRa.RestoreObjects
{
    /// <summary>
    /// Implemented by single-backup jobs and by RestoreObjects, which combines several jobs.
    /// Restore blocks until done. RestoreAsync runs it in the background and raises
    /// runWorkerCompleted at the end. Abort set before Restore reaches each job in RestoreObjects
    /// before it starts.
    /// </summary>
    public interface IRestoreObject : IProvideRestoreDestinationControls, IProvideRestoreOptionsControl
    {
        event CortexIT.Activities.ProgressEventHandler progressUpdate;
        event Action<RestoreTask> startTask;
        event CortexIT.Functional.Action<RestoreTask, TaskOutcome> endTask;
        event CortexIT.Functional.Action<Traverser.Path, ulong> fileRestored;

        event ZalreRa.RestoreObjects.Checks.CheckFailedEventHandler checkFailed;
        event EventHandler<ReportEventArgs> reportItem;
        event EventHandler runWorkerCompleted;

        event CortexIT.Restore.ZipRestorer.ChangeMediumHandler ChangeOfMediumRequired;

        event EventHandler<MailboxMatcherEventArgs> MailboxMatcherEvent;
        void Restore();
        void RestoreAsync();

        bool RebootRequired { get;}

        string JobName { get; }

        string DestinationString { get; }

        IRestoreDestination AlternateDestination { set; get; }

        string AlternateBackupPath { set; get;}

        IBackupDestinationForFileCatalogues AlternateBackupLocation { set; get; }

        IBackupDestinationForFileCatalogues OriginalBackupLocation { get; }

        string[] DriveLetters { get; }

        ulong GetRestoreSize();

        List<RestoreTask> GetTasks();

        void Abort();

        TaskOutcome Result { get; }

        event EventHandler<RestorerChangedEventArgs> RestorerChanged;

        void LaunchMailboxMatcher();
    }
}
