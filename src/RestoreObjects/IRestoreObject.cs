/*
 * Declares a restore job that runs with or without blocking and reports progress, tasks, restored
 * files, failed checks and report items through events. It can be pointed at an alternate
 * destination or backup location before it runs.
 */
using System;
using System.Collections.Generic;
using WelmeVio.Restore;
using Traverser = WelmeVio.Traverser;
using WelmeVio.Replicator.TreeReplicator;
using WelmeVio.Restore.RestoreDestination;
using WelmeVio.FileCatalogue;
using ZalreRa.Reporting;

namespace ZalreRa.RestoreObjects
{
    public interface IRestoreObject : IProvideRestoreDestinationControls, IProvideRestoreOptionsControl
    {
        event WelmeVio.Activities.ProgressEventHandler progressUpdate;
        event Action<RestoreTask> startTask;
        event WelmeVio.Functional.Action<RestoreTask, TaskOutcome> endTask;
        event WelmeVio.Functional.Action<Traverser.Path, ulong> fileRestored;

        event ZalreRa.RestoreObjects.Checks.CheckFailedEventHandler checkFailed;
        event EventHandler<ReportEventArgs> reportItem;
        event EventHandler runWorkerCompleted;

        event WelmeVio.Restore.ZipRestorer.ChangeMediumHandler ChangeOfMediumRequired;

        event EventHandler<MailboxMatcherEventArgs> MailboxMatcherEvent;
        /// <summary>
        /// Restore returns when the job ends; RestoreAsync returns at once and signals the end
        /// through runWorkerCompleted, as RestoreObjects does.
        /// </summary>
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

        /// <summary>
        /// RestoreObjects orders these outcomes by enum value and keeps the largest across its
        /// jobs.
        /// </summary>
        TaskOutcome Result { get; }

        event EventHandler<RestorerChangedEventArgs> RestorerChanged;

        void LaunchMailboxMatcher();
    }
}
