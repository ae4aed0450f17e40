using System;
using System.Linq;
using System.Threading;
using WelmeVio.BA.IO.DirectoryPicker;
using WelmeVio.FileCatalogue;
using WelmeVio.Globalization;
using WelmeVio.Restore;
using ZalreRa.Controls.BackupSelection;
using ZalreRa.RestoreObjects;

namespace ZalreRa.Controls
{
    /// <summary>
    /// The browse view's shared state: the loaded backups narrowed by job, then day, then time.
    /// When the three pick one backup, it is loaded and its checked files are what Browse restores.
    /// </summary>
    /// <remarks>
    /// Each level raises its Available*Changed event. The control showing that list pushes its
    /// (possibly changed, see ChangeRequiredEventArgs) selection back through the setter, and the
    /// setter narrows the next level. When no control pushes anything back, the controller narrows
    /// the next level itself with the selection it keeps.
    /// </remarks>
    public class SelectJobController : IProvideRestoreObject, IDisposable
    {
        static SelectJobController()
        {
            LocalizedSettings.Load(typeof(SelectJobController));
        }

        /// <summary>The prompt that heads the job list; selected while no job is.</summary>
        [LocalizedSetting]
        public static string SELECT_JOB = "Select a job";

        private readonly SynchronizationContext uiContext;
        private readonly int uiThreadId;

        private MetadataCache cache;
        private MetadataCache cacheByJob = new MetadataCache();
        private MetadataCache cacheByJobAndDate = new MetadataCache();
        private string[] jobNames;
        private string selectedJobName = SELECT_JOB;
        private DateTime selectedDate;
        private TimeSpan selectedTime;
        private int selectionsPushed;

        private CatalogueMetadata selectedBackup;
        private FileCatalogueTraverser fileCatalogueTraverser;
        private DirectoryPickerController directoryPickerController;

        /// <summary>
        /// Create on the UI thread: the loaded backups may change on another thread, and the
        /// refresh is brought back to this one.
        /// </summary>
        public SelectJobController()
        {
            uiContext = SynchronizationContext.Current;
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
            ReadRepository();
            MainFormController.Instance.repositoryUpdated += new EventHandler(MainFormController_repositoryUpdated);
        }

        public event ChangeRequiredEventArgs.ChangeRequiredEventHandler AvailableJobNamesChanged;
        public event ChangeRequiredEventArgs.ChangeRequiredEventHandler AvailableDatesChanged;
        public event ChangeRequiredEventArgs.ChangeRequiredEventHandler AvailableTimesChanged;
        public event EventHandler SelectedBackupChanged;
        public event EventHandler BackupAvailableChanged;
        public event EventHandler SelectionsChanged;

        #region Selection

        /// <summary>The loaded backups' job names, distinct and sorted.</summary>
        public string[] JobNames
        {
            get { return jobNames; }
        }

        public string SelectedJobName
        {
            get { return selectedJobName; }
            set
            {
                selectionsPushed++;
                selectedJobName = value ?? SELECT_JOB;
                NarrowToJob();
            }
        }

        /// <summary>The selected day (the time of day is dropped).</summary>
        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set
            {
                selectionsPushed++;
                selectedDate = value.Date;
                NarrowToDate();
            }
        }

        public TimeSpan SelectedTime
        {
            get { return selectedTime; }
            set
            {
                selectionsPushed++;
                selectedTime = value;
                SelectBackup();
            }
        }

        /// <summary>The runs of the selected job.</summary>
        public MetadataCache CacheFilteredByJobName
        {
            get { return cacheByJob; }
        }

        /// <summary>The runs of the selected job on the selected day.</summary>
        public MetadataCache CacheFilteredByJobNameAndDate
        {
            get { return cacheByJobAndDate; }
        }

        #endregion

        #region Selected backup

        public bool BackupAvailable
        {
            get { return selectedBackup != null; }
        }

        public FileCatalogueTraverser FileCatalogueTraverser
        {
            get { return fileCatalogueTraverser; }
        }

        public FileCatalogue FileCatalogue
        {
            get { return fileCatalogueTraverser == null ? null : fileCatalogueTraverser.FileCatalogue; }
        }

        /// <summary>The selected backup's folders and checks; null while no backup is selected.</summary>
        public DirectoryPickerController DirectoryPickerController
        {
            get { return directoryPickerController; }
        }

        #endregion

        #region IProvideRestoreObject

        public RestoreModeType RestoreModeType
        {
            get { return RestoreModeType.Browse; }
        }

        public bool IsRestoreAllowed
        {
            get { return directoryPickerController != null && directoryPickerController.HasSelections; }
        }

        public IRestoreObject GetRestoreObject()
        {
            if (!IsRestoreAllowed)
            {
                return null;
            }
            RestoreSelections selections = new RestoreSelections(fileCatalogueTraverser, directoryPickerController.FileSelections);
            return new RestoreObject(selections, MainFormController.PasswordPrompterInstance);
        }

        #endregion

        /// <summary>
        /// Reads the loaded backups again and refreshes every level; a selected job that is no
        /// longer loaded gives way to the prompt. It runs on its own when the loaded backups change
        /// (posted to the UI thread when they change on another one, since that thread may be
        /// waiting for the loader). Call it to be up to date at once: after backups were loaded
        /// before the controls were connected, or before selecting a backup that was just loaded.
        /// </summary>
        public void Reload()
        {
            ReadRepository();
            if (!jobNames.Contains(selectedJobName))
            {
                selectedJobName = SELECT_JOB;
            }

            if (!RaiseAndCheckPushed(AvailableJobNamesChanged))
            {
                NarrowToJob();
            }
        }

        private void ReadRepository()
        {
            cache = MainFormController.Instance.RUIDP.Metadata;
            jobNames = cache.CacheMetadata.Values.Select(m => m.JobName).Distinct().OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase).ToArray();
        }

        private void NarrowToJob()
        {
            string jobName = selectedJobName;
            cacheByJob = cache.Where(m => m.JobName == jobName);
            if (!RaiseAndCheckPushed(AvailableDatesChanged))
            {
                NarrowToDate();
            }
        }

        private void NarrowToDate()
        {
            DateTime date = selectedDate;
            cacheByJobAndDate = cacheByJob.Where(m => m.JobRunTime.Date == date);
            if (!RaiseAndCheckPushed(AvailableTimesChanged))
            {
                SelectBackup();
            }
        }

        /// <summary>
        /// Raises a list's event; true when its control pushed a selection back (the setter has
        /// then narrowed on already).
        /// </summary>
        private bool RaiseAndCheckPushed(ChangeRequiredEventArgs.ChangeRequiredEventHandler handler)
        {
            int pushedBefore = selectionsPushed;
            if (handler != null)
            {
                handler(this, new ChangeRequiredEventArgs());
            }
            return selectionsPushed != pushedBefore;
        }

        /// <summary>
        /// Loads the run of the selected job and day at the selected time (or the day's only run).
        /// Nothing changes when that run is already loaded.
        /// </summary>
        private void SelectBackup()
        {
            CatalogueMetadata found = null;
            foreach (CatalogueMetadata metadata in cacheByJobAndDate.CacheMetadata.Values)
            {
                if (metadata.JobRunTime.TimeOfDay == selectedTime || cacheByJobAndDate.NumberOfCatalogue == 1)
                {
                    found = metadata;
                }
            }
            if (found == null ? selectedBackup == null : selectedBackup != null && found.ID == selectedBackup.ID)
            {
                return;
            }

            bool wasAvailable = BackupAvailable;
            if (directoryPickerController != null)
            {
                directoryPickerController.HasChangedChanged -= new EventHandler(directoryPickerController_HasChangedChanged);
            }
            selectedBackup = null;
            fileCatalogueTraverser = null;
            directoryPickerController = null;
            try
            {
                if (found != null)
                {
                    FileCatalogueTraverser traverser = new FileCatalogueTraverser(found.ID.Name, found.ID.Directory, MainFormController.PasswordPrompterInstance);
                    directoryPickerController = new DirectoryPickerController(traverser.FileCatalogue);
                    directoryPickerController.HasChangedChanged += new EventHandler(directoryPickerController_HasChangedChanged);
                    fileCatalogueTraverser = traverser;
                    selectedBackup = found;
                }
            }
            finally
            {
                if (wasAvailable != BackupAvailable)
                {
                    Raise(BackupAvailableChanged);
                }
                Raise(SelectedBackupChanged);
                Raise(SelectionsChanged);
            }
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void MainFormController_repositoryUpdated(object sender, EventArgs e)
        {
            if (uiContext != null && Thread.CurrentThread.ManagedThreadId != uiThreadId)
            {
                uiContext.Post(delegate { Reload(); }, null);
            }
            else
            {
                Reload();
            }
        }

        /// <summary>
        /// Stops following the loaded backups, once the view that shows this is gone.
        /// </summary>
        public void Dispose()
        {
            MainFormController.Instance.repositoryUpdated -= new EventHandler(MainFormController_repositoryUpdated);
        }

        private void directoryPickerController_HasChangedChanged(object sender, EventArgs e)
        {
            Raise(SelectionsChanged);
        }
    }
}
