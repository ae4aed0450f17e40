/*
 * Runs the restore of one backup catalogue and relays its progress to a host. The constructor
 * picks a backup location and builds a Restorer from the factory, subscribing to its events.
 * Restore mounts the chosen location, runs the pre-restore checks and then performs the restore,
 * retrying whenever the password is rejected, and unmounts in a finally block. Check failures and
 * password prompts go to the host through checkFailed, whose handler answers by setting
 * args.Response. Restorer events become report items, progress updates and task, file and service
 * notifications. RestoreAsync runs the same path on a BackgroundWorker and raises
 * runWorkerCompleted when it ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WelmeVio.Restore;
using WelmeVio.Traverser;
using WelmeVio.BA.BackupDestinations;
using System.Windows.Forms;

using WelmeVio.Replicator;
using WelmeVio.BA.BackupSelections;
using WelmeVio.FileCatalogue;
using WelmeVio.VSSInterop;
using ZalreRa.RestoreObjects.Checks;

using ZalreRa.Sources;
using WelmeVio.Globalization;
using WelmeVio.Activities;
using WelmeVio.BA.Images;



using WelmeVio.Restore.RestoreDestination;
using ZalreRa.Reporting;
using Functional = WelmeVio.Functional;
using TaskOutcome = WelmeVio.Replicator.TreeReplicator.TaskOutcome;
using ServiceEventArgs = WelmeVio.Replicator.RestoreManager.ServiceEventArgs;
using ServiceErrorEventArgs = WelmeVio.Replicator.RestoreManager.ServiceErrorEventArgs;


namespace ZalreRa.RestoreObjects
{
    public class RestoreObject : ISingleBackupRestoreObject, IGetCancelProperty
    {
        /// <summary>
        /// In each LocalizedSettingVerification attribute in this block, the number matches the
        /// count of format placeholders in the default text, so keep the two in step when editing a
        /// string.
        /// </summary>
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsStartingTask = "Starting restore of {0}";
        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        static string lsSkippedRestore = "The backup for {0} - {1} was not found and the user elected to skip this restore";
        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        static string lsAbortedRestore = "The backup for {0} - {1} was aborted by the user";
        [LocalizedSetting]
        [LocalizedSettingVerification(3)]
        static string lsPasswordFailedAbort = "Password was incorrect.  User chose to {0} restore from {1} {2}";
        [LocalizedSetting]
        static string lsRestoreFailedWithException = "Restore failed with exception: ";
        [LocalizedSetting]
        static string lsRestoreFailed = "Failed";
        [LocalizedSetting]
        static string lsRestoreStarted = "Starting restore";
        [LocalizedSetting]
        static string lsRestoreCompleted = "Restore completed";
        [LocalizedSetting]
        static string lsRestoreAborted = "User aborted restore";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsRetryWith = "Retrying with: {0}";
        [LocalizedSetting]
        static string lsPasswordFailed = "Password failed";
        [LocalizedSetting]
        static string lsCheckPassword = "Backup password";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsRestoreCategory = "Restore of {0}";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsNumErrorsReported = "{0} additional errors";
        [LocalizedSetting]
        static string lsError = "Error occurred";
        [LocalizedSetting]
		static string lsBootModeError = "You must reboot into Directory Services Repair Mode to restore Active Directory";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsStarting = "Starting {0}";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsStopping = "Stopping {0}";
        [LocalizedSetting]
        static string lsStarted = "Service started";
        [LocalizedSetting]
        static string lsStopped = "Service stopped";
        [LocalizedSetting]
        static string lsServiceStartFailed = "Service start failed";
        [LocalizedSetting]
        static string lsServiceStopFailed = "Service stop failed";
        [LocalizedSetting]
        static string lsComponentRestored = "Component restored";

        [LocalizedSetting]
        [LocalizedSettingVerification(2)]
        static string lsEnding = "{0} {1}";

        /// <summary>
        /// Only this many restorer errors are reported one by one; restorer_Error drops the rest,
        /// and bg_RestoreCompleted adds a single summary line for them.
        /// </summary>
        private static int MAX_ERRORS_TO_REPORT = 10;
        private Restorer restorer;
        private RestoreSelections selections;
        private IPasswordPrompter<CatalogueID> cataloguePasswordPrompter;
        /// <summary>
        /// Looked up by catalogue key in the constructor. GetBackupLocation uses it only when the
        /// original location has a destination path and no retry or user-provided location is set.
        /// </summary>
        private IBackupDestinationForFileCatalogues alternateBackupLocation_Confirmed;

        private IBackupDestinationForFileCatalogues originalBackupLocation;
        private IBackupDestinationForFileCatalogues alternateBackupLocation_UserProvided;
        /// <summary>
        /// Set when the host answers a failed check with Retry. From then on it outranks every
        /// other location in GetBackupLocation for the life of this object.
        /// </summary>
        private IBackupDestinationForFileCatalogues backupLocationToRetryWith;

        /// <summary>
        /// -1 leaves restored file names as they are; RenameVersions applies any value of 0 or
        /// more.
        /// </summary>
        int renameIndex = -1;
        string[] driveLetters = new string[] { }; //NOTE: there is no point in making the default value null so we don't have to worry about exceptions being thrown elsewhere

        /// <summary>
        /// Set as the last step of Abort, so any later call to Restore returns at once.
        /// </summary>
        private bool aborted = false;
        /// <summary>
        /// RunChecks runs these in order and stops at the first one that does not pass.
        /// </summary>
        private IRestoreCheck[] standardChecks = new IRestoreCheck[]{
                                        new BackupConnectionCheck(),
                                        new CatalogueCheck(),
                                    };
        /// <summary>
        /// Empty, so RunChecks loops over nothing and returns true for S3 locations.
        /// </summary>
        private IRestoreCheck[] s3Checks = new IRestoreCheck[]{
                                        // no checks for S3 restores
                                    };

        /// <summary>
        /// Counts every error from the restorer, password errors included, and the shown code never
        /// resets it. The count therefore keeps growing across password retries.
        /// </summary>
        private int numErrorsReceived = 0;
        /// <summary>
        /// Written by Skip, Abort and PerformRestore. It is reported at the end of PerformRestore
        /// and exposed through Result.
        /// </summary>
        private TaskOutcome result;

        public event Action<RestoreTask> startTask;

        /// <summary>
        /// Set by restorer_Error on a PasswordError. Only a Retry answer in CheckPassword clears
        /// it, and PerformRestore reads it to decide whether to prompt and whether to mark the
        /// restore completed.
        /// </summary>
        private bool failedDueToPassword = false;
        private bool rebootRequired = false;

        /// <summary>
        /// Zero during the first restorer run, so the "Password failed" progress line appears only
        /// when a retried password is also rejected.
        /// </summary>
        private int passwordAttempt = 0;

        /// <summary>
        /// Set by Abort and exposed through Cancelled. The restorer is handed this object through
        /// RegisterCanceller.
        /// </summary>
        private bool cancelled;
        private bool cancelEnabled = true;
        private bool cancelAcknowledged = false;
        private CancelManager cancelManager = new CancelManager();

        /// <summary>
        /// Runs LocalizedSettings.Load for this type once, before the first instance is created or
        /// any static member is used.
        /// </summary>
        static RestoreObject()
        {
            LocalizedSettings.Load(typeof(RestoreObject));
        }

        /// <summary>
        /// Order matters here. selections must be set before Catalogue is read, and both location
        /// fields must be filled before GetRestorer, because GetRestorer calls GetBackupLocation.
        /// </summary>
        public RestoreObject(RestoreSelections selections, IPasswordPrompter<CatalogueID> cataloguePasswordPrompter)
        {
            this.selections = selections;
            this.cataloguePasswordPrompter = cataloguePasswordPrompter;

            if (selections.FileTraverserSelections is FileSelections)
            {
                driveLetters = ((FileSelections)selections.FileTraverserSelections).GetDriveList();
            }
            originalBackupLocation = Catalogue.BackupDestination;
            alternateBackupLocation_Confirmed = MainFormController.Instance.GetAlternateLocationForCatalogueKey(Catalogue.catalogueMetadata.GetCatalogueKey());

            // May also repoint Catalogue.DestinationContainer.Destination when the chosen location
            // differs from the catalogue's own.
            restorer = GetRestorer();
        }

        /// <summary>
        /// Used as the report category for nearly every item this class emits.
        /// </summary>
        private string category
        {
            get
            {
                // Returns on the first path, so with several paths only the first is used. If
                // there is no path, it falls back to the unformatted BackupLocation text.
                foreach (ICygwinPath path in Catalogue.BackupLocationInfo.Path)
                {
                    return string.Format(lsRestoreCategory, path.NativePath.ToString());
                }

                return Catalogue.BackupLocation.ToString();
            }
        }

        /// <summary>
        /// Replaces the field and raises RestorerChanged; there is no getter.
        /// </summary>
        private Restorer Restorer { set { restorer = value; OnRestorerChanged(value); } }
        public bool RebootRequired { get { return rebootRequired; } }

        public WelmeVio.FileCatalogue.FileCatalogue Catalogue { get { return selections.Traverser.FileCatalogue; } }

        public TaskOutcome Result { get { return result; } }

        public IRestoreDestination AlternateDestination
        {
            get { return alternateDestination; }
            // Pushes the destination into the current restorer and raises RestorerChanged so the
            // host can refresh any controls it got from that restorer.
            set { alternateDestination = value; restorer.RestoreDestination = value; OnRestorerChanged(restorer); }
        }
        IRestoreDestination alternateDestination;

        /// <summary>
        /// Tries the destination path first, then the remote path's Cygwin form, then ToString. A
        /// dest that has both kinds of path yields its destination path. A null dest fails both
        /// type tests and throws NullReferenceException at ToString.
        /// </summary>
        internal static string BackupLocationToBackupPath(IBackupDestinationForFileCatalogues dest)
        {
            if (dest is IBackupDestinationWithDestinationPath)
                return ((IBackupDestinationWithDestinationPath)dest).DestinationPath;

            if (dest is IBackupDestinationWithRemotePath)
                return ((IBackupDestinationWithRemotePath)dest).RemotePath.CygwinPath;

            return dest.ToString();
        }

        public string AlternateBackupPath
        {
            get { return BackupLocationToBackupPath(AlternateBackupLocation); }
            // Builds a hard-disk destination from the typed path, using the original location as a
            // basis. It fills only the user-provided slot, which GetBackupLocation ranks just
            // below a retry location.
            set { AlternateBackupLocation = Sources.SourceHelper.GetDestinationFromPath(value, WelmeVio.FileCatalogue.FileCatalogue.MediumType.HardDisk, originalBackupLocation); }
        }

        public IBackupDestinationForFileCatalogues AlternateBackupLocation
        {
            get { return alternateBackupLocation_UserProvided; }
            set
            {
                alternateBackupLocation_UserProvided = value;
            }
        }

        public IBackupDestinationForFileCatalogues OriginalBackupLocation { get { return originalBackupLocation; } }

        public int RenameIndex { get { return renameIndex; } set { renameIndex = value; } }
        public string[] DriveLetters { get { return driveLetters; } }

        public string DestinationString { get { return Catalogue.DestinationContainer.Destination.ToString(); } }

        public string JobName { get { return Catalogue.JobName; } }

        /// <summary>
        /// These three methods delegate to whichever restorer is current, so their results change
        /// after RestorerChanged fires.
        /// </summary>
        public Control GetRestoreOptionsControl()
        {
            return restorer.GetRestoreOptionsControl();
        }

        public RestoreDestinationType[] GetRestoreDestinationTypes()
        {
            return restorer.GetRestoreDestinationTypes();
        }

        public IRestoreDestinationControl GetRestoreDestinationControl(RestoreDestinationType type)
        {
            return restorer.GetRestoreDestinationControl(type);
        }

        public event System.EventHandler<RestorerChangedEventArgs> RestorerChanged;

        /// <summary>
        /// A new worker is created for each call. Restore runs on a thread-pool thread, so the
        /// report, progress and task events fire off the caller's thread. Completion is raised
        /// through the BackgroundWorker's usual marshalling.
        /// </summary>
        public void RestoreAsync()
        {
            BackgroundWorker restoreWorker = new BackgroundWorker();
            restoreWorker.DoWork += new DoWorkEventHandler(bg_DoRestore);
            restoreWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bg_RestoreCompleted);

            restoreWorker.RunWorkerAsync();
        }

        public event EventHandler runWorkerCompleted;

        private void bg_DoRestore(object sender, DoWorkEventArgs e)
        {
            Restore();
        }

        private void bg_RestoreCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // For example, with 14 errors received, the first 10 were reported individually and
            // this adds one line reading "4 additional errors". Password errors count toward the
            // total.
            if (numErrorsReceived > MAX_ERRORS_TO_REPORT)
            {
                int unreportedErrors = numErrorsReceived - MAX_ERRORS_TO_REPORT;

                OnReportItem(new ReportEventArgs(lsError,
                    string.Format(lsNumErrorsReported, unreportedErrors.ToString()),
                    new Result(ResultImagesType.Bad),
                    new string[] { category, ReportCategoryType.ErrorsWarnings }));
            }

            // Passes the worker's arguments on, so an exception that ended Restore reaches the
            // caller in their Error.
            if (runWorkerCompleted != null)
                runWorkerCompleted(this, e);
        }

        public event Functional.Action<RestoreTask, TaskOutcome> endTask;
        public event Functional.Action<Path, ulong> fileRestored;

        public event CheckFailedEventHandler checkFailed;

        public event ProgressEventHandler progressUpdate;

        public event EventHandler<ReportEventArgs> reportItem;

        /// <summary>
        /// Perform the restore and report the result to the event handler restoreCompleted
        /// </summary>
        public void Restore()
        {
            // After Abort, a further call does nothing, so no mount and no checks take place.
            if (aborted) return;

            IBackupDestinationForFileCatalogues backupLocation;
            IRestoreCheck[] checks = standardChecks;

            // The chosen location is written into the catalogue before the checks run. Later code
            // that reads Catalogue.BackupDestination then sees the same location that is mounted.
            backupLocation = GetBackupLocation();
            Catalogue.BackupDestination = backupLocation;

            //disable standard checks if restoring direct from S3
            if (backupLocation is S3RsyncServer)
            {
                checks = s3Checks;
            }

            // Mount runs before the try block, so if Mount throws, no Unmount follows.
            GetDestinationActions(backupLocation).Mount();

            try
            {
                // RunChecks may swap backupLocation through ref after a Retry. The finally block
                // therefore unmounts the location that is actually mounted, not the first one. A
                // false result means Skip or Abort has already set the Cancelled outcome.
                if (!RunChecks(checks, ref backupLocation))
                {
                    return;
                }

                PerformRestore();
            }
            finally
            {
                GetDestinationActions(backupLocation).Unmount();
            }
        }

        /// <summary>
        /// Used when there is no restorer. It sums the size of each file that passes the filters.
        /// For example, selected files of 100 and 250 bytes, plus a 50-byte VSS-included file, give
        /// 400.
        /// </summary>
        ulong GetRestoreSizeLocal()
        {
            ulong size = 0;

            SelectionInfo selectionInfo = SelectionInfo.FromSelections(new WelmeVio.Traverser.BackupSelections.PathSelections(selections.FileTraverserSelections));

            Filter vssIncludeFilter = RestoreManager.GetVssIncludeFilter(Catalogue, selections.VssSelections);

            foreach (Traverser traverser in selections.Traverser)
            {
                //add a filter for these files
                Traverser ft = traverser;
                // The filter keeps files under the selected directory that matches this
                // traverser's path. Its OR with the VSS filter also admits files that the VSS
                // selections pull in.
                Filter filter = new SelectionFilter(selectionInfo.LookupDirectory(ft.GetPath()));
                filter |= vssIncludeFilter;  //expand selections to include VSS
                ft = new FilterTraverser(filter, ft);

                // The cast requires the FilterTraverser to be a Walker; otherwise
                // InvalidCastException is thrown.
                foreach (KeyValuePair<Path, FileInfo> node in ((Walker)ft).GetAllFilesAndFileInfos())
                {
                    size += node.Value.Size;
                }
            }
            return size;
        }

        public ulong GetRestoreSize()
        {
            if (restorer != null)
                return restorer.GetRestoreSize();
            else
                return GetRestoreSizeLocal();
        }

        public bool Cancelled { get { return cancelled; } }

        public bool CancelEnabled { set { cancelEnabled = value; } }
        public bool CancelAcknowledged { set { cancelAcknowledged = value; } }

        /// <summary>
        /// Skip is passed CheckType.None, so it cancels every task and posts the "Abort" progress
        /// line without adding a skip report. The aborted report is added here instead. Setting
        /// aborted last makes any later Restore call return at once.
        /// </summary>
        public void Abort()
        {
            cancelled = true;
            Skip(ResponseType.Abort, CheckType.None);
            result = TaskOutcome.Cancelled;
            OnProgressUpdate(lsRestoreAborted, false);
            OnReportItem(new ReportEventArgs(string.Format(lsAbortedRestore, Catalogue.JobName, Catalogue.Label), string.Empty, result, new string[] { category }));
            aborted = true;
        }

        /// <summary>
        /// The list is a new copy, but the task objects are shared with the restorer. Each call
        /// rewrites the descriptions and RenameIndex of each PathBasedRestoreTask in place. Other
        /// task types are returned unchanged.
        /// </summary>
        public List<RestoreTask> GetTasks()
        {
            List<RestoreTask> tasks = new List<RestoreTask>(restorer.Tasks);

            tasks.ForEach(delegate(RestoreTask task)
            {
                if (!(task is PathBasedRestoreTask)) return;

                ((PathBasedRestoreTask)task).UpdateOriginalToDescription(restorer);
                ((PathBasedRestoreTask)task).UpdateRestoreFromDescription(restorer);
                ((PathBasedRestoreTask)task).RenameIndex = RenameIndex;
            });

            return tasks;
        }

        /// <summary>
        /// A trace: the first run raises a PasswordError and failedDueToPassword is set. If
        /// CheckPassword gets Retry, the flag clears and the restorer runs again with the new
        /// password. If it gets Skip or Abort, the flag stays set, the loop ends and the Cancelled
        /// outcome stands.
        /// </summary>
        private void PerformRestore()
        {
            try
            {
                OnProgressUpdate(lsRestoreStarted, true);

                //keep on restoring until we don't have to retry with a new password
                ResponseType response = ResponseType.None;
                passwordAttempt = 0;

                // The first attempt uses whatever password the prompter already holds for this
                // catalogue ID.
                restorer.Password = cataloguePasswordPrompter.CurrentPassword(Catalogue.CatalogueID);

                do
                {
                    response = ResponseType.None;
                    restorer.Restore();

                    if (failedDueToPassword)
                    {
                        string password;
                        response = CheckPassword(out password);

                        // After a Skip or Abort answer this sets an empty password, but the loop
                        // ends right after.
                        restorer.Password = password;
                    }

                    // Incremented after each run, so restorer_Error sees 0 only during the first
                    // run.
                    passwordAttempt++;
                }
                while (response == ResponseType.Retry);

                // A Skip or Abort answer to the password prompt, or an Abort while the restorer
                // ran, keeps the Cancelled outcome that Skip and Abort set.
                if (!failedDueToPassword && !cancelled)
                {
                    OnProgressUpdate(lsRestoreCompleted, true);

                    result = TaskOutcome.Completed;
                }
            }
			catch (BootModeError exc)
			{
				// This catch must stay above the general Exception catch; C# rejects a more
				// specific catch placed after a general one. It reports the boot-mode message and
				// then the failure with the exception text.
				result = TaskOutcome.Failed;

				OnReportItem(new ReportEventArgs(lsBootModeError,
					string.Empty, result, new string[] { category }
				));

				OnProgressUpdate(lsRestoreFailed, false);

				OnReportItem(new ReportEventArgs(
					lsRestoreFailed,
					exc.Message,
					new Result(ResultImagesType.Bad),
					new string[] { category }
					));
			}
            catch (Exception exc)
            {
                // Two items go out here. The first holds the full exception text with its stack
                // trace for the log. The second holds only the message and is filed under
                // ErrorsWarnings for the user.
                result = TaskOutcome.Failed;

                //for detailed logging
                OnReportItem(new ReportEventArgs(lsRestoreFailedWithException + "\n\r" + exc.ToString(),
                    string.Empty, result, new string[] { category }
                ));

                //for user consumption
                OnReportItem(new ReportEventArgs(lsRestoreFailedWithException,
                    exc.Message, result, new string[] { category, ReportCategoryType.ErrorsWarnings }
                ));

                OnProgressUpdate(lsRestoreFailed, false);

                OnReportItem(new ReportEventArgs(
                    lsRestoreFailed,
                    exc.Message,
                    new Result(ResultImagesType.Bad),
                    new string[] { category }
                    ));
            }

            // Posted on every path that reaches here, whether completed, cancelled or failed, and
            // it carries the actual result, not a success flag.
            OnReportItem(new ReportEventArgs(lsRestoreCompleted, category, result, new string[] { category }));
            // Copied only after the restore, so RebootRequired stays false until PerformRestore
            // has reached this line.
            rebootRequired = restorer.RebootRequired;
        }

        /// <summary>
        /// The first check that does not return Good stops the pass and is sent to the host. On
        /// Retry the whole list runs again against the new location. With IgnoreError the pass ends
        /// at once, returning true without running the remaining checks. Skip and Abort return
        /// false.
        /// </summary>
        private bool RunChecks(IRestoreCheck[] checks, ref IBackupDestinationForFileCatalogues backupLocation)
        {
            bool result;
            ResponseType response;
            bool firstRun = true;

            do
            {
                result = true;                      //reset state
                response = ResponseType.None;

                //remount checks in case location info changed
                if (!firstRun && !(backupLocation is ISCSIForImaging)) //iSCSI imaging resides on an external device that will not change
                {
                    GetDestinationActions(backupLocation).Unmount();
                    backupLocation = GetBackupLocation();
                    GetDestinationActions(backupLocation).Mount();
                }

                firstRun = false;

                foreach (IRestoreCheck check in checks)
                {
                    OnProgressUpdate(string.Format(lsStarting, LocalizedEnums.ToString(check.CheckType)), true);

                    Result r = check.PerformCheck(restorer);

                    if (r.ResultType == ResultImagesType.Good)
                    {
                        OnProgressUpdate(string.Format(lsEnding, LocalizedEnums.ToString(check.CheckType), r.ToString()), true);
                        result = true;
                    }
                    else
                    {
                        //report to event handler that the check has failed, and get result
                        CheckFailedEventArgs args = new CheckFailedEventArgs(GetSourceInfo(backupLocation), check.CheckType);
                        // Returns args.Response as left by the checkFailed handlers. Any value
                        // other than the four handled here hits the default branch and throws.
                        response = OnCheckFailed(args);

                        switch (response)
                        {
                            case ResponseType.Retry:
                                // args.Info.Location starts as the current location from
                                // GetSourceInfo. If the handler does not change it, the retry runs
                                // against the same location again.
                                OnProgressUpdate(string.Format(lsRetryWith, args.Info.Location.ToString()), true);

                                backupLocationToRetryWith = args.Info.Location;
                                break;
                            case ResponseType.Skip:
                                r.ResultType = ResultImagesType.Warning;
                                result = false;
                                // Whichever check failed, Skip is passed BackupLocationConnection,
                                // so the report added is always the skipped-restore one.
                                Skip(response, CheckType.BackupLocationConnection);
                                break;
                            case ResponseType.Abort:
                                // Abort has already cancelled the tasks and reported the abort.
                                // The Skip call after it ends every task as Cancelled a second
                                // time and also adds the skipped-restore report.
                                Abort();
                                result = false;
                                Skip(response, CheckType.BackupLocationConnection);
                                break;
                            case ResponseType.IgnoreError:
                                result = true;
                                break;
                            default:
                                throw new ApplicationException("CheckConnection result was not retry, skip or abort.  Those should be the only options.  What did you do?");
                        }

                        // Leaves the foreach after the first failed check, so the report line
                        // below is posted only for checks that passed.
                        break;
                    }

                    // This raises reportItem directly, not through OnReportItem, so a subscriber
                    // must be attached before checks run.
                    reportItem(this, new ReportEventArgs(LocalizedEnums.ToString(check.CheckType), " ", r, new string[] { category }));
                }
            } while (response == ResponseType.Retry);
            //start over if need be

            OnRestorerChanged(restorer);

            return result;
        }

        /// <summary>
        /// Sends a PasswordRequired check failure to the host. The host puts a new password in
        /// info.Password and answers. Retry returns that password and clears failedDueToPassword.
        /// Skip and Abort cancel. IgnoreError is not handled and throws. The "Backup password"
        /// report line goes out for every handled answer.
        /// </summary>
        private ResponseType CheckPassword(out string password)
        {
            Result result = new Result();
            password = string.Empty;
            ResponseType response;

            SourceInfo info = new SourceInfo(Catalogue);
            response = OnCheckFailed(new CheckFailedEventArgs(info, CheckType.PasswordRequired));

            switch (response)
            {
                case ResponseType.Retry:
                    password = info.Password;
                    failedDueToPassword = false;
                    break;
                case ResponseType.Skip:
                    Skip(response, CheckType.PasswordRequired);
                    result.ResultType = ResultImagesType.Warning;
                    break;
                case ResponseType.Abort:
                    Abort();
                    Skip(response, CheckType.PasswordRequired);
                    result.ResultType = ResultImagesType.Cancel;
                    break;
                default:
                    throw new ApplicationException("CheckPassword result was not retry, skip or abort.  Those should be the only options.  What did you do?");
            }

            reportItem(this, new ReportEventArgs(lsCheckPassword, " ", result, new string[] { category }));

            return response;
        }

        private Restorer GetRestorer()
        {
            return GetRestorer(GetBackupLocation());
        }

        /// <summary>
        /// The != test here compares references, because interface types have no operator
        /// overloads. An equal but distinct location object still triggers the reassignment.
        /// </summary>
        private Restorer GetRestorer(IBackupDestinationForFileCatalogues backupLocation)
        {
            if (Catalogue.BackupDestination != backupLocation)
                Catalogue.DestinationContainer.Destination = backupLocation;

            // The factory chooses the restorer from the selections and from whether the catalogue
            // has an embedded Exchange engine.
            Restorer result = RestorerFactory.Instance.Create(selections, Catalogue.HasEmbeddedExchangeEngine, cataloguePasswordPrompter);

            // File names pass through RenameVersions, so the RenameIndex set before the restore
            // decides the restored names.
            result.FileRenamer = new Functional.Func<Path.Component, Path.Component>(RenameVersions);

            result.StartTask += new Action<RestoreTask>(restorer_StartTask);
            result.EndTask += new Functional.Action<RestoreTask, TaskOutcome>(restorer_EndTask);
            result.FileRestored += new Functional.Action<Path, ulong>(restorer_FileRestored);
            result.LogMessage += new Action<string>(restorer_LogMessage);
            result.Error += new Functional.Action<Path, RestoreError>(restorer_Error);
            
            result.AttemptingServiceStart += new EventHandler<ServiceEventArgs>(result_AttemptingServiceStart);
            result.AttemptingServiceStop += new EventHandler<ServiceEventArgs>(result_AttemptingServiceStop);
            result.ServiceStarted += new EventHandler<ServiceEventArgs>(result_ServiceStarted);
            result.ServiceStopped += new EventHandler<ServiceEventArgs>(result_ServiceStopped);
            result.ServiceStartError += new EventHandler<ServiceErrorEventArgs>(result_ServiceStartError);
            result.ServiceStopError += new EventHandler<ServiceErrorEventArgs>(result_ServiceStopError);

            result.VssComponentRestore += new EventHandler<VssComponentVisitorArgs>(result_VssComponentRestore);

            if ( result is MailboxRestorer )
                (result as MailboxRestorer).MailboxMatcherEvent += new EventHandler<MailboxMatcherEventArgs>(mailboxMatcherHandler);

            // The inner restorer gets only the task, file, log and VSS component handlers, not the
            // error or service handlers.
            if (result.InnerRestorer != null)
            {
                result.InnerRestorer.StartTask += new Action<RestoreTask>(restorer_StartTask);
                result.InnerRestorer.EndTask += new Functional.Action<RestoreTask, TaskOutcome>(restorer_EndTask);
                result.InnerRestorer.FileRestored += new Functional.Action<Path, ulong>(restorer_FileRestored);
                result.InnerRestorer.LogMessage += new Action<string>(restorer_LogMessage);
                result.InnerRestorer.VssComponentRestore += new EventHandler<VssComponentVisitorArgs>(result_VssComponentRestore);
            }

            result.ChangeBackupMediumEvent += new ZipRestorer.ChangeMediumHandler(result_MediumChangeRequired);

            // This object is the cancel-property provider, so the restorer can read Cancelled.
            result.RegisterCanceller(this);

            return result;
        }

        /// <summary>
        /// Succeeded maps to Good, Failed or Unknown to Bad, and any other status stays NotTested.
        /// The item is filed under the writer's display name, not the restore category.
        /// </summary>
        void result_VssComponentRestore(object sender, VssComponentVisitorArgs e)
        {
            ResultImagesType Outcome = ResultImagesType.NotTested;
            if (e.Status == VssSuccessStatus.Succeeded) Outcome = ResultImagesType.Good;
            if (e.Status == VssSuccessStatus.Failed) Outcome = ResultImagesType.Bad;
            if (e.Status == VssSuccessStatus.Unknown) Outcome = ResultImagesType.Bad;

            string caption;
            string name = ComponentUtil.GetComponentName(e.ComponentInfo, out caption);

            OnReportItem(new ReportEventArgs(lsComponentRestored, name, new Result(Outcome), new string[] { e.WriterMetadata.DisplayWriterName }));
        }

        /// <summary>
        /// A failed service start is reported as a warning, while a failed stop below is reported
        /// as Bad.
        /// </summary>
        void result_ServiceStartError(object sender, ServiceErrorEventArgs e)
        {
            OnReportItem(new ReportEventArgs(lsServiceStartFailed, e.ErrorMessage, new Result(ResultImagesType.Warning), new string[] { e.WriterMetadata.DisplayWriterName }));
        }

        void result_ServiceStopError(object sender, ServiceErrorEventArgs e)
        {
            OnReportItem(new ReportEventArgs(lsServiceStopFailed, e.ErrorMessage, new Result(ResultImagesType.Bad), new string[] { e.WriterMetadata.DisplayWriterName }));
        }

        void result_ServiceStarted(object sender, ServiceEventArgs e)
        {
            OnReportItem(new ReportEventArgs(lsStarted, e.ServiceName, new Result(ResultImagesType.Good), new string[] { e.WriterMetadata.DisplayWriterName }));
        }

        void result_ServiceStopped(object sender, ServiceEventArgs e)
        {
            OnReportItem(new ReportEventArgs(lsStopped, e.ServiceName, new Result(ResultImagesType.Good), new string[] { e.WriterMetadata.DisplayWriterName }));
        }

        /// <summary>
        /// These two handlers post progress only; nothing is added to the report.
        /// </summary>
        void result_AttemptingServiceStart(object sender, ServiceEventArgs e)
        {
            OnProgressUpdate(string.Format(lsStarting, e.ServiceName), false);
        }

        void result_AttemptingServiceStop(object sender, ServiceEventArgs e)
        {
            OnProgressUpdate(string.Format(lsStopping, e.ServiceName), false);
        }

        void result_MediumChangeRequired(object sender, ChangeMediumEventArgs e)
        {
            if (ChangeOfMediumRequired != null)
                ChangeOfMediumRequired(sender, e);
        }

        /// <summary>
        /// Delegate removal matches on target and method, so the freshly created delegates here do
        /// detach the originals. Only these five handlers are removed; the service, VSS, mailbox
        /// and medium handlers stay attached.
        /// </summary>
        private void KillRestorer(Restorer restorer)
        {
            restorer.StartTask -= new Action<RestoreTask>(restorer_StartTask);
            restorer.EndTask -= new Functional.Action<RestoreTask, TaskOutcome>(restorer_EndTask);
            restorer.FileRestored -= new Functional.Action<Path, ulong>(restorer_FileRestored);
            restorer.LogMessage -= new Action<string>(restorer_LogMessage);
            restorer.Error -= new Functional.Action<Path, RestoreError>(restorer_Error);
        }

        // allows for user to change backup location during the restore
        private IBackupDestinationForFileCatalogues GetBackupLocation()
        {
            // Precedence: a Retry location, then a user-provided one, then the confirmed alternate
            // (only when the original has a destination path), then the original. For example,
            // with only a confirmed alternate set and a remote-path original, the original is
            // returned.
            if (backupLocationToRetryWith != null)
                return backupLocationToRetryWith;

            if (alternateBackupLocation_UserProvided != null)
                return alternateBackupLocation_UserProvided;

            if (originalBackupLocation is IBackupDestinationWithDestinationPath && alternateBackupLocation_Confirmed != null )
                return alternateBackupLocation_Confirmed;

            return originalBackupLocation;
        }

        /// <summary>
        /// Marks the outcome Cancelled and ends every task as Cancelled. The progress line shows
        /// the response name, such as "Skip". Any problem other than the three listed adds no
        /// report item.
        /// </summary>
        private void Skip(ResponseType response, CheckType problem)
        {
            result = TaskOutcome.Cancelled;

            foreach (RestoreTask t in GetTasks())
                OnEndTask(t, TaskOutcome.Cancelled);

            OnProgressUpdate(response.ToString(), false);
            switch (problem)
            {
                case CheckType.BackupLocationConnection:
                case CheckType.CatalogueMissing:
                    OnReportItem(new ReportEventArgs(string.Format(lsSkippedRestore, Catalogue.JobName, Catalogue.Label), string.Empty, new string[] { category, ReportCategoryType.ErrorsWarnings}));
                    break;
                case CheckType.PasswordRequired:
                    OnReportItem(new ReportEventArgs(string.Format(lsPasswordFailedAbort, response.ToString(), Catalogue.JobName, Catalogue.Label), string.Empty, new string[] { category, ReportCategoryType.ErrorsWarnings }));
                    break;
            }

        }

        /// <summary>
        /// With a null location, the SourceInfo keeps whatever location it built from the
        /// catalogue.
        /// </summary>
        private SourceInfo GetSourceInfo(IBackupDestinationForFileCatalogues backupLocation)
        {
            SourceInfo result = new SourceInfo(Catalogue);

            if (backupLocation != null)
                result.Location = backupLocation;

            return result;
        }

        private Path.Component RenameVersions(Path.Component FileNameComponent)
        {
            // For example, with renameIndex 2 each name goes through GetFileVersionName(name, 2).
            // At -1 names are returned as they are.
            if (renameIndex > -1)
                return new Path.Component(PathBasedRestorer.GetFileVersionName(
                    FileNameComponent.ToString(),
                    renameIndex
                    ));
            else
                return FileNameComponent;
        }

        /// <summary>
        /// Allows returning different destination actions depending on the backup location
        /// </summary>
        static DestinationActions GetDestinationActions(IBackupDestinationForFileCatalogues backupLocation)
        {
            // Every location passed here must derive from BackupDestination, or the cast throws
            // InvalidCastException.
            return ((BackupDestination)(backupLocation)).Actions;
        }

        void restorer_StartTask(RestoreTask obj)
        {
            OnReportItem(new ReportEventArgs(string.Format(lsStartingTask, obj.Key), category));
            OnStartTask(obj);
        }

        /// <summary>
        /// The error is counted before anything else. A PasswordError only sets the flag for
        /// PerformRestore's retry loop and is never reported. Other errors are reported while the
        /// count is 10 or less. For example, the 12th error is counted but only appears in the
        /// final summary.
        /// </summary>
        void restorer_Error(Path path, RestoreError error)
        {
            numErrorsReceived++;

            if (error is PasswordError)
            {
                if (passwordAttempt > 0)
                    OnProgressUpdate(lsPasswordFailed, true);
                failedDueToPassword = true;
                return;
            }

            if (numErrorsReceived <= MAX_ERRORS_TO_REPORT)
            {
                string errorString = error.Message.ToString();

                // The logical path is appended in parentheses only when the error refers to a
                // file.
                if (!path.IsEmpty)
                    errorString += " (" + path.LogicalPath + ")";

                OnReportItem(new ReportEventArgs(lsError,
                    errorString, new Result(ResultImagesType.Bad), new string[] { category, ReportCategoryType.ErrorsWarnings }));
            }
        }

        void restorer_LogMessage(string obj)
        {
            OnReportItem(new ReportEventArgs(obj, string.Empty, new string[] { category }));
        }

        void restorer_FileRestored(Path obj, ulong fileSize)
        {
            OnFileRestored(obj, fileSize);
        }

        void restorer_EndTask(RestoreTask task, TaskOutcome outcome)
        {
            // The outcome's localized name is the report title, and the outcome itself is the
            // result.
            OnReportItem(new ReportEventArgs(LocalizedEnums.ToString(outcome), string.Empty, outcome, new string[] { category }));
            OnEndTask(task, outcome);
        }

        void OnRestorerChanged(Restorer restorer)
        {
            if (RestorerChanged != null)
                RestorerChanged(this, new RestorerChangedEventArgs(restorer));
        }

        private void OnReportItem(ReportEventArgs args)
        {
            if (reportItem != null)
                reportItem(this, args);
        }

        /// <summary>
        /// The progress value is always 0; only the text changes. With addToReport set, the same
        /// text is also added as a report item under the category.
        /// </summary>
        private void OnProgressUpdate(string updateString, bool addToReport)
        {
            if (progressUpdate != null)
                progressUpdate(this, new ProgressEventArgs(0, updateString));

            if (addToReport)
                OnReportItem(new ReportEventArgs(updateString, category));
        }

        void OnStartTask(RestoreTask obj)
        {
            if (startTask != null)
                startTask(obj);
        }
        void OnEndTask(RestoreTask task, TaskOutcome outcome) { if (endTask != null) endTask(task, outcome); }
        void OnFileRestored(Path obj, ulong size)
        {
            if (fileRestored != null)
                fileRestored(obj, size);
        }

        /// <summary>
        /// Handlers answer by setting args.Response on the shared args. With several handlers, the
        /// last one to set it wins.
        /// </summary>
        public ResponseType OnCheckFailed(CheckFailedEventArgs args)
        {
            if (checkFailed != null)
                checkFailed(this, args);

            return args.Response;
        }

        public event EventHandler<MailboxMatcherEventArgs> MailboxMatcherEvent;

        /// <summary>
        /// requests host to display mailbox matching view
        /// </summary>
        private void mailboxMatcherHandler(object sender, MailboxMatcherEventArgs e)
        {
            if (MailboxMatcherEvent != null)
                MailboxMatcherEvent(sender, e);
        }

        public event ZipRestorer.ChangeMediumHandler ChangeOfMediumRequired;
        void changeOfMedium(object sender, ChangeMediumEventArgs e)
        {
            if (ChangeOfMediumRequired != null)
                ChangeOfMediumRequired(sender, e);
        }

        #region LaunchMailboxRestoreAssist, ...
        /// <summary>
        /// Triggers the mailbox matching (mailbox restore) assistant
        /// </summary>
        public void LaunchMailboxMatcher()
        {
            // Does nothing unless the current restorer is a MailboxRestorer.
            if ( !(restorer is MailboxRestorer) )
                return;

            MailboxRestorer mailboxRestorer = restorer as MailboxRestorer;

            mailboxRestorer.LaunchMailboxMatcher( true );
        }
        #endregion
    }
}
