/*
 * Combines several restore jobs into one IRestoreObject. Values set on it, such as the alternate
 * destination or backup location, are stored and pushed to each job already added, while read-only
 * values are merged over all jobs or taken from the first one. Restore runs the jobs in the order
 * added on the calling thread, forwards each job's events to the composite's own events and keeps
 * the largest job Result. RestoreAsync runs the same loop on a BackgroundWorker. A volatile flag,
 * set by Abort or by an Abort answer to a failed check, aborts the running job and each job
 * started after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using WelmeVio.Activities;
using WelmeVio.FileCatalogue;
using WelmeVio.Replicator.TreeReplicator;
using WelmeVio.Restore;
using WelmeVio.Restore.RestoreDestination;
using ZalreRa.Reporting;
using ZalreRa.RestoreObjects.Checks;
using ZalreRa.Sources;
using WelmeVio.Globalization;

namespace ZalreRa.RestoreObjects
{
    public class RestoreObjects : IRestoreObject, IProvideRestoreDestinationControls, IProvideRestoreOptionsControl
    {
        private StringBuilder logs = new StringBuilder();
        private IRestoreDestination alternateDestination = null;
        private IBackupDestinationForFileCatalogues alternateBackupLocation = null;
        /// <summary>
        /// Jobs in the order added; Restore runs them in this order, and every member that reads a
        /// single job reads the first one.
        /// </summary>
        private List<IRestoreObject> restoreObjects = new List<IRestoreObject>();
        /// <summary>
        /// Starts at the default TaskOutcome and only rises, because Restore replaces it only with
        /// a larger job Result; it is not reset between calls.
        /// </summary>
        private TaskOutcome result;
        /// <summary>
        /// Read by Restore before each job and written by Abort or the check-failed handler, which
        /// may run on another thread when RestoreAsync is used; volatile makes each read see the
        /// latest write.
        /// </summary>
        private volatile bool aborted = false;
        /// <summary>
        /// The job inside its Restore call, or null between jobs; Abort reads it to reach the job
        /// in progress.
        /// </summary>
        private volatile IRestoreObject running = null;

        /// <summary>
        /// Returned by JobName and DestinationString when more than one job is held.
        /// </summary>
        [LocalizedSetting]
        private static string lsMultipleJobNames = "Multiple jobs";
        [LocalizedSetting]
        private static string lsMultipleDestinations = "Multiple destinations";

        public RestoreObjects()
        {
        }

        /// <summary>
        /// True as soon as any job needs a reboot; false when none does or no job has been added.
        /// </summary>
        public bool RebootRequired
        {
            get
            {
                foreach(IRestoreObject obj in this.restoreObjects)
                {
                    if (obj.RebootRequired)
                        return true;
                }

                return false;
            }
        }

        public TaskOutcome Result
        {
            get
            {
                return result;
            }
        }

        public string Log
        {
            get
            {

                return logs.ToString();
            }
        }
        /// <summary>
        /// The setter stores the value and passes it to each job added so far; jobs added
        /// afterwards do not receive it.
        /// </summary>
        public IRestoreDestination AlternateDestination
        {
            get
            {
                return this.alternateDestination;
            }
            set
            {
                this.alternateDestination = value;

                foreach (IRestoreObject obj in restoreObjects)
                    obj.AlternateDestination = value;
            }
        }

        /// <summary>
        /// The getter turns AlternateBackupLocation back into a path. The setter builds a hard-disk
        /// location from the path, using the first job's original location, and assigns it through
        /// AlternateBackupLocation, which already pushes it to each job; each job then also gets
        /// the path string.
        /// </summary>
        public string AlternateBackupPath
        {
            get
            {
                return RestoreObject.BackupLocationToBackupPath(this.AlternateBackupLocation);
            }
            set
            {
                this.AlternateBackupLocation = SourceHelper.GetDestinationFromPath(value, FileCatalogue.MediumType.HardDisk, this.OriginalBackupLocation);

                foreach (IRestoreObject obj in restoreObjects)
                    obj.AlternateBackupPath = value;
            }
        }

        public IBackupDestinationForFileCatalogues AlternateBackupLocation
        {
            get
            {
                return alternateBackupLocation;
            }
            set
            {
                this.alternateBackupLocation = value;

                foreach (IRestoreObject obj in restoreObjects)
                    obj.AlternateBackupLocation = value;
            }
        }

        /// <summary>
        /// Gives only the first job's original location, or null when no job has been added.
        /// </summary>
        public IBackupDestinationForFileCatalogues OriginalBackupLocation
        {
            get
            {
                foreach (IRestoreObject obj in restoreObjects)
                    return obj.OriginalBackupLocation;

                return null;
            }
        }

        /// <summary>
        /// Union of all jobs' drive letters in order of first appearance, without duplicates: jobs
        /// giving {C:, D:} and {D:, E:} yield {C:, D:, E:}. Strings are compared case-sensitively,
        /// so C: and c: would both be kept.
        /// </summary>
        public string[] DriveLetters
        {
            get
            {
                ArrayList paths = new ArrayList();
                foreach (IRestoreObject r in restoreObjects)
                {
                    foreach (string s in r.DriveLetters)
                    {
                        if (!paths.Contains(s))
                            paths.Add(s);
                    }
                }
                return (string[])paths.ToArray(typeof (string));
            }
        }

        /// <summary>
        /// With one job its own text is returned; with no jobs, indexing [0] throws
        /// ArgumentOutOfRangeException, so a job must be added first.
        /// </summary>
        public string DestinationString
        {
            get
            {
                if (restoreObjects.Count > 1)
                    return lsMultipleDestinations;
                else
                    return restoreObjects[0].DestinationString;
            }
        }

        /// <summary>
        /// Follows the same rule as DestinationString for several jobs, one job or none.
        /// </summary>
        public string JobName
        {
           get
            {
                if (restoreObjects.Count > 1)
                    return lsMultipleJobNames;
                else
                    return restoreObjects[0].JobName;
            }
        }
        #region IProvideRestoreDestinationControls Members

        /// <summary>
        /// Returns the first job's types. The foreach casts that job to ISingleBackupRestoreObject,
        /// so a job of another type throws InvalidCastException. With no jobs, the result is a
        /// one-element array holding the default RestoreDestinationType value.
        /// </summary>
        public RestoreDestinationType[] GetRestoreDestinationTypes()
        {
            foreach (ISingleBackupRestoreObject obj in restoreObjects)
            {
                return obj.GetRestoreDestinationTypes();
            }

            return new RestoreDestinationType[1];
        }

        /// <summary>
        /// Delegates to the first job with the same cast; with no jobs, an
        /// EmptyRestoreDestinationControl is returned.
        /// </summary>
        public IRestoreDestinationControl GetRestoreDestinationControl(RestoreDestinationType type)
        {
            foreach (ISingleBackupRestoreObject obj in restoreObjects)
            {
                return obj.GetRestoreDestinationControl(type);
            }

            return new WelmeVio.Restore.RestoreDestination.Controls.EmptyRestoreDestinationControl();
        }

        #endregion

        #region IProvideRestoreOptionsControl Members

        /// <summary>
        /// Delegates to the first job; with no jobs, a new blank Control is returned.
        /// </summary>
        public Control GetRestoreOptionsControl()
        {
            foreach (ISingleBackupRestoreObject rObj in restoreObjects)
            {
                return rObj.GetRestoreOptionsControl();
            }

            return new Control();
        }

        #endregion

        /// <summary>
        /// Aborts the job that is running now; Restore passes the flag to each job that has not
        /// started yet, just before that job runs.
        /// </summary>
        public void Abort()
        {
            // The flag is set before running is read, while Restore sets running before it reads
            // the flag, so an abort at any moment reaches either the current job or the next one
            // Restore starts.
            aborted = true;

            // Copied to a local so that Restore clearing running between the null check and the
            // call cannot cause a NullReferenceException.
            IRestoreObject job = running;
            if (job != null)
                job.Abort();
        }
        /// <summary>
        /// RestorerChanged is hooked at once so restorer changes are forwarded even before Restore;
        /// the other events are hooked in Restore. Adding the same job twice subscribes it twice
        /// and runs it twice.
        /// </summary>
        public void AddRestoreObject(IRestoreObject obj)
        {
            obj.RestorerChanged += restoreObject_RestorerChanged;
            this.restoreObjects.Add(obj);
        }

        public void AddRestoreObject(List<IRestoreObject> objs)
        {
            foreach (IRestoreObject obj in objs)
            {
                obj.RestorerChanged += restoreObject_RestorerChanged;
            }
            this.restoreObjects.AddRange(objs);
        }


        /// <summary>
        /// Runs the jobs one after another on the calling thread. Each handler is detached before it
        /// is attached, so a second call on the same jobs still forwards each event once.
        /// </summary>
        public void Restore()
        {
            foreach (IRestoreObject rObj in restoreObjects)
            {
                rObj.startTask -= rObj_startTask;
                rObj.endTask -= rObj_endTask;
                rObj.fileRestored -= rObj_fileRestored;
                rObj.progressUpdate -= rObj_progressUpdate;
                rObj.checkFailed -= rObj_checkFailed;
                rObj.reportItem -= rObj_reportItem;
                rObj.MailboxMatcherEvent -= mailboxMatcherHandler;
                rObj.ChangeOfMediumRequired -= OnChangeOfMediumRequired;
                rObj.startTask += rObj_startTask;
                rObj.endTask += rObj_endTask;
                rObj.fileRestored += rObj_fileRestored;
                rObj.progressUpdate += rObj_progressUpdate;
                rObj.checkFailed += rObj_checkFailed;
                rObj.reportItem += rObj_reportItem;
                rObj.MailboxMatcherEvent += mailboxMatcherHandler;
                rObj.ChangeOfMediumRequired += OnChangeOfMediumRequired;
                // Set before the aborted check to pair with the order in Abort; an aborted job is
                // still called, after its own Abort.
                running = rObj;
                if (aborted)
                    rObj.Abort();
                rObj.Restore();
                running = null;

                // Outcomes are compared by enum value: jobs ending with values 0, 2 and 1 leave
                // result at 2.
                if(rObj.Result > result)
                   result = rObj.Result;
            }
        }

        void rObj_reportItem(object sender, ReportEventArgs e)
        {
            OnReportItem(sender, e);
        }

        /// <summary>
        /// Each call creates a new BackgroundWorker whose DoWork runs Restore on a thread-pool
        /// thread, so event handlers should not assume they run on the caller's thread.
        /// </summary>
        public void RestoreAsync()
        {
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += bg_DoWork;
            bg.RunWorkerCompleted += bg_RunWorkerCompleted;
            bg.RunWorkerAsync();
        }

        /// <summary>
        /// Concatenates each job's tasks in job order; each job is cast to
        /// ISingleBackupRestoreObject, so any other type throws InvalidCastException.
        /// </summary>
        public List<RestoreTask> GetTasks()
        {
            List<RestoreTask> tasks = new List<RestoreTask>();

            foreach (ISingleBackupRestoreObject rObj in restoreObjects)
            {
                tasks.AddRange(rObj.GetTasks());
            }
            return tasks;
        }

        /// <summary>
        /// Sums each job's size. The loop casts to the concrete RestoreObject class, so other
        /// IRestoreObject types throw InvalidCastException. With no jobs the sum is 0, and the
        /// ulong sum wraps on overflow unless checked arithmetic is on.
        /// </summary>
        public ulong GetRestoreSize()
        {
            ulong result = 0;

            foreach (RestoreObject rObj in restoreObjects)
            {
                result += rObj.GetRestoreSize();
            }

            return result;
        }

        public void LaunchMailboxMatcher()
        {
            foreach (IRestoreObject r in this.restoreObjects)
            {
                r.LaunchMailboxMatcher();
            } 
        }
        #region IRestoreObject Members

        /// <summary>
        /// The composite's own events. Forwarders pass each job's sender unchanged, except
        /// RestorerChanged, which is raised with this composite as sender.
        /// </summary>
        public event System.EventHandler<RestorerChangedEventArgs> RestorerChanged;

        public event WelmeVio.Activities.ProgressEventHandler progressUpdate;
        public event System.Action<RestoreTask> startTask;
        public event WelmeVio.Functional.Action<RestoreTask, TaskOutcome> endTask;
        public event WelmeVio.Functional.Action<WelmeVio.Traverser.Path, ulong> fileRestored;
        public event EventHandler runWorkerCompleted;
        public event CheckFailedEventHandler checkFailed;
        public event EventHandler<ReportEventArgs> reportItem;
        public event WelmeVio.Restore.ZipRestorer.ChangeMediumHandler ChangeOfMediumRequired;
        public event EventHandler<WelmeVio.Restore.RestoreDestination.MailboxMatcherEventArgs> MailboxMatcherEvent;

        #region Event Hooks

        private void OnChangeOfMediumRequired(object sender, WelmeVio.Restore.ChangeMediumEventArgs args)
        {
            if (ChangeOfMediumRequired != null)
                ChangeOfMediumRequired(sender, args);
        }

        private void OnRestorerChanged(Restorer restorer)
        {
            if (RestorerChanged != null)
                RestorerChanged(this, new RestorerChangedEventArgs(restorer));
        }

        private void OnReportItem(object sender, ReportEventArgs args)
        {
            if (reportItem != null)
                reportItem(sender, args);
        }

        private void OnCheckFailed(object sender, ZalreRa.RestoreObjects.Checks.CheckFailedEventArgs args)
        {
            if (checkFailed != null)
                checkFailed(sender, args);
        }

        private void OnStartTask(RestoreTask obj)
        {
            if (startTask != null)
                startTask(obj);
        }

        private void OnEndTask(RestoreTask task, TaskOutcome outcome)
        {
            if (endTask != null)
                endTask(task, outcome);
        }
        private void OnFileRestored(WelmeVio.Traverser.Path obj, ulong size)
        {
            if (fileRestored != null)
                fileRestored(obj, size);
        }

        private void mailboxMatcherHandler(object sender, WelmeVio.Restore.RestoreDestination.MailboxMatcherEventArgs e)
        {
            if(MailboxMatcherEvent != null)
            {
                MailboxMatcherEvent(sender, e);
            }
        }
        #endregion
        #endregion

        #region ThreadHandlers

        private void restoreObject_RestorerChanged(object sender, RestorerChangedEventArgs e)
        {
            OnRestorerChanged(e.Restorer);
        }


        private void rObj_progressUpdate(object sender, ProgressEventArgs args)
        {
            if (progressUpdate != null)
                progressUpdate(sender, args);
        }

        /// <summary>
        /// Forwards the worker's sender and its RunWorkerCompletedEventArgs, whose Error holds any
        /// exception thrown by Restore.
        /// </summary>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (runWorkerCompleted != null)
                runWorkerCompleted(sender, e);
        }

        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Restore();
        }

        private void rObj_fileRestored(WelmeVio.Traverser.Path obj, ulong size)
        {
            OnFileRestored(obj, size);
        }

        private void rObj_endTask(RestoreTask task, TaskOutcome outcome)
        {
            OnEndTask(task, outcome);
        }

        private void rObj_startTask(RestoreTask obj)
        {
            OnStartTask(obj);
        }

        private void rObj_checkFailed(object sender, ZalreRa.RestoreObjects.Checks.CheckFailedEventArgs args)
        {
            // Response is read only after the composite's own checkFailed handlers have run.
            OnCheckFailed(sender, args);

            // An Abort answer for one job stops the jobs after it too.
            if (args.Response == ResponseType.Abort)
                aborted = true;
        }
        #endregion
    }
}
