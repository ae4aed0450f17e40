using System;
using System.ComponentModel;
using System.Windows.Forms;
using WelmeVio.Activities;
using WelmeVio.BA.Images;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;
using ZalreRa.Reporting;
using ZalreRa.RestoreObjects;
using ZalreRa.RestoreObjects.Checks;
using ZalreRa.Sources;
using ZalreRa.Sources.Controls;

namespace ZalreRa.Confirmation
{
    /// <summary>
    /// Runs the restore that the confirmation dialog confirms: gathers its report lines into one
    /// ReportSettings, answers failed checks with the user's choices (the dialogs are shown on the
    /// Owner's thread), and raises RestoreCompleted on that thread when the restore is over.
    /// </summary>
    public class ConfirmationController
    {
        [LocalizedSetting]
        static string lsRestoreFailed = "Restore failed";
        [LocalizedSetting]
        [LocalizedSettingVerification(1)]
        static string lsSkipOrAbort = "No password was given for the backup {0}.\r\n\r\nSkip this backup and go on with the rest of the restore?\r\n(Yes skips it, No aborts the whole restore.)";
        [LocalizedSetting]
        static string lsPasswordCaption = "Backup password";

        private readonly IRestoreObject restoreObject;
        private Form owner;
        private ReportSettings report;
        private bool running;

        static ConfirmationController()
        {
            LocalizedSettings.Load(typeof(ConfirmationController));
        }

        public ConfirmationController(IRestoreObject restoreObject)
        {
            this.restoreObject = restoreObject;
        }

        public IRestoreObject RestoreObject
        {
            get { return restoreObject; }
        }

        /// <summary>
        /// The confirmation form: the parent of the dialogs asked during the restore, and the thread
        /// they are shown on. Set before StartRestore.
        /// </summary>
        public Form Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        /// <summary>
        /// The report of the last restore started, filled while it runs; null before the first.
        /// </summary>
        public ReportSettings Report
        {
            get { return report; }
        }

        public bool Running
        {
            get { return running; }
        }

        /// <summary>
        /// Raised on the Owner's thread once the restore is over and Report is complete.
        /// </summary>
        public event EventHandler RestoreCompleted;

        /// <summary>
        /// Starts the restore in the background. Does nothing while one is running.
        /// </summary>
        public void StartRestore()
        {
            if (running)
                return;

            running = true;
            report = new ReportSettings(restoreObject.JobName, DateTime.Now);

            restoreObject.reportItem += restoreObject_reportItem;
            restoreObject.progressUpdate += restoreObject_progressUpdate;
            restoreObject.checkFailed += restoreObject_checkFailed;
            restoreObject.runWorkerCompleted += restoreObject_runWorkerCompleted;

            restoreObject.RestoreAsync();
        }

        /// <summary>
        /// Asks the running restore to stop; it ends as Cancelled.
        /// </summary>
        public void Abort()
        {
            if (running)
                restoreObject.Abort();
        }

        private void restoreObject_reportItem(object sender, ReportEventArgs e)
        {
            report.Add(e);
        }

        /// <summary>
        /// The steps of the restore make the report's process section.
        /// </summary>
        private void restoreObject_progressUpdate(object sender, ProgressEventArgs args)
        {
            report.Add(new ReportEventArgs(args.Text, ReportCategoryType.Process));
        }

        private void restoreObject_runWorkerCompleted(object sender, EventArgs e)
        {
            restoreObject.reportItem -= restoreObject_reportItem;
            restoreObject.progressUpdate -= restoreObject_progressUpdate;
            restoreObject.checkFailed -= restoreObject_checkFailed;
            restoreObject.runWorkerCompleted -= restoreObject_runWorkerCompleted;

            // RestoreObjects passes on the worker's outcome: an exception that ended the restore
            // would otherwise be missing from the report.
            RunWorkerCompletedEventArgs completed = e as RunWorkerCompletedEventArgs;
            if (completed != null && completed.Error != null)
            {
                report.Add(new ReportEventArgs(lsRestoreFailed, completed.Error.Message, new Result(ResultImagesType.Bad),
                    new string[] { ReportCategoryType.ErrorsWarnings }));
            }

            running = false;

            if (owner != null && owner.InvokeRequired)
                owner.BeginInvoke(new MethodInvoker(OnRestoreCompleted));
            else
                OnRestoreCompleted();
        }

        private void OnRestoreCompleted()
        {
            if (RestoreCompleted != null)
                RestoreCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised on the restore's worker thread, which waits for the answer in args.
        /// </summary>
        private void restoreObject_checkFailed(object sender, CheckFailedEventArgs args)
        {
            if (owner != null && owner.InvokeRequired)
                owner.Invoke(new CheckFailedEventHandler(AnswerCheckFailed), sender, args);
            else
                AnswerCheckFailed(sender, args);
        }

        private void AnswerCheckFailed(object sender, CheckFailedEventArgs args)
        {
            switch (args.Problem)
            {
                case CheckType.BackupLocationConnection:
                case CheckType.CatalogueMissing:
                    AskForBackupLocation(args);
                    break;
                case CheckType.PasswordRequired:
                    AskForPassword(args);
                    break;
                default:
                    args.Response = ResponseType.Skip;
                    break;
            }
        }

        /// <summary>
        /// Shows PleaseInsertHardDiskForm for the failing location. For Retry, args.Info gets the
        /// location given; when the folder given holds the backup further down, its root is found
        /// and used instead. Closing the dialog without an answer skips.
        /// </summary>
        private void AskForBackupLocation(CheckFailedEventArgs args)
        {
            FileCatalogue catalogue = args.Info.Catalogue;

            using (ISourceRetrieverForm form = new PleaseInsertHardDiskForm())
            {
                try
                {
                    form.SetSourceInfo(args.Info);
                }
                catch (ApplicationException)
                {
                    // The location is not a folder (e.g. a tape): there is no other path to try.
                    args.Response = ResponseType.Skip;
                    return;
                }

                form.ShowDialog(owner);

                args.Response = form.ResultResponse == ResponseType.None ? ResponseType.Skip : form.ResultResponse;
                if (args.Response != ResponseType.Retry)
                    return;

                SourceInfo info = form.GetSourceInfo(args.Info.Location);
                IBackupDestinationWithDestinationPath given = info.Location as IBackupDestinationWithDestinationPath;
                string path = given == null ? null : given.DestinationPath;
                if (string.IsNullOrEmpty(path))
                    return;

                string found = path;
                if (MainFormController.Instance.TryFindBackupPathFromPath(ref found, catalogue) && !string.IsNullOrEmpty(found))
                    path = found;

                IBackupDestinationForFileCatalogues location = SourceHelper.GetDestinationFromPath(path, catalogue.BackupDestination);
                if (location != null)
                    args.Info.Location = location;
            }
        }

        /// <summary>
        /// Asks for the backup's password. Given: Retry with it. Cancelled: the user chooses
        /// between skipping this backup and aborting the restore.
        /// </summary>
        private void AskForPassword(CheckFailedEventArgs args)
        {
            FileCatalogue catalogue = args.Info.Catalogue;
            IPasswordPrompter<CatalogueID> prompter = MainFormController.Instance.PasswordPrompter;

            bool given;
            prompter.DialogOwner = owner;
            try
            {
                given = prompter.PromptForPassword(catalogue.CatalogueID);
            }
            finally
            {
                prompter.DialogOwner = null;
            }

            if (given)
            {
                args.Info.Password = prompter.CurrentPassword(catalogue.CatalogueID);
                args.Response = ResponseType.Retry;
                return;
            }

            DialogResult answer = MessageBox.Show(owner, string.Format(lsSkipOrAbort, catalogue.JobName), lsPasswordCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            args.Response = answer == DialogResult.Yes ? ResponseType.Skip : ResponseType.Abort;
        }
    }
}
