/*
 * Keeps one shared controller behind the restore console's main form. It loads backup catalogues
 * into a RestoreUIDataProvider from folders, the preference catalogue paths or tape drives,
 * running each load inside a cancellable ProgressPopup. When a catalogue turns up somewhere other
 * than its recorded destination, the controller keeps a per-key alternate destination that later
 * lookups can use. It also picks the registered restore-object provider for the current
 * RestoreMode and relays repository and selection events to listeners. Providers must be
 * registered before RestoreMode is set, and Args is parsed for "-keys:" and "-select:" switches
 * that are passed on to the data provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WelmeVio.Activities;
using WelmeVio.BA.BackupEngines.FileCopy;
using WelmeVio.FileCatalogue;
using WelmeVio.Functional;
using WelmeVio.Globalization;
using WelmeVio.IO;
using WelmeVio.Preferences;
using WelmeVio.Restore.Passwords;
using WelmeVio.Windows.Forms;
using WelmeVio.Windows.Forms.Popups;
using ZalreRa.Sources.Controls;
using ZalreRa.Confirmation;
using ZalreRa.Data;
using ZalreRa.RestoreObjects;
using ZalreRa.Sources;
using WelmeVio.BA.Containers.Retrieval;

namespace ZalreRa
{
	public class MainFormController
	{
		static MainFormController()
		{
			// Static field initializers, including the singleton at the instance field, run before
			// this body. The localized strings are therefore loaded after the instance exists but
			// before any outside caller can reach it through Instance.
			LocalizedSettings.Load(typeof(MainFormController));
		}
		/// <summary>
		/// The {0} placeholder is filled with the catalogue count by GetBackupLoadedString when the
		/// count is not exactly one.
		/// </summary>
		[LocalizedSetting]
		[LocalizedSettingVerification(1, new string[] { })]
		private static string lsBackupsLoaded = "{0} backups loaded";

		[LocalizedSetting]
		private static string lsBackupLoaded = "1 backup loaded";

		[LocalizedSetting]
		private static string lsSelectFolder = "Select a folder or drive containing your backup.";

		[LocalizedSetting]
		private static string lsFindBackup = "Searching for backup...";

		private FileCopyEngineCapabilities fileCopyEngineCapabilities = new FileCopyEngineCapabilities();

		private List<IProvideRestoreObject> restoreObjectProviders = new List<IProvideRestoreObject>();

		private IProvideRestoreObject restoreObjectProviderCurrent;

		/// <summary>
		/// The only instance, created eagerly because the constructor is private; every caller
		/// shares its provider list, alternate locations and password caches.
		/// </summary>
		private static readonly MainFormController instance = new MainFormController();

		private IWin32Window owner;

		private RestoreModeType mode;

		private RestoreUIDataProvider ruidp;

		/// <summary>
		/// Caching wrapper shared by ruidp (see the constructor) and by the static
		/// PasswordPrompterInstance.
		/// </summary>
		private IPasswordPrompter<CatalogueID> passwordPrompter = new CachingPasswordPrompter<CatalogueID>(new CataloguePasswordPrompter());

		private IPasswordPrompter<string> containerPasswordPrompter;

		/// <summary>
		/// Maps a catalogue key to the destination where that catalogue was actually found.
		/// TryFindBackupPathFromPath and CataloguesBrowseAndLoad fill it, and both ClearCatalogues
		/// and ClearAlternateCatalogueLocations empty it.
		/// </summary>
		private Dictionary<CatalogueKey, IBackupDestinationForFileCatalogues> alternateLocationDictionary = new Dictionary<CatalogueKey, IBackupDestinationForFileCatalogues>();

		private string[] args;

		private MainFormController()
		{
			new WelmeVio.VHDContainer.AssemblyInitializer();
			new WelmeVio.StorleapDestination.AssemblyInitializer();
			// ruidp gets the caching catalogue prompter, so a catalogue password entered once can
			// be reused from the cache.
			ruidp = new RestoreUIDataProvider(passwordPrompter);
			ruidp.repositoryUpdated += new EventHandler(ruidp_RepositoryUpdated);
			ruidp.ContainerPasswordRequired += new EventHandler<PasswordRequestArgs>(ruidp_ContainerPasswordRequired);

			// Stays false unless the Args setter finds a "-keys:" argument.
			HasExecutionKeys = false;

			containerPasswordPrompter = new CachingPasswordPrompter<string>(new PasswordPrompter<string>());
		}

		public RestoreUIDataProvider RUIDP
		{
			get { return ruidp; }
		}

		public RestoreModeType RestoreMode
		{
			get { return mode; }
			// The mode is stored before the lookup. If no provider is registered for the value,
			// the lookup returns null and the subscription throws a NullReferenceException with
			// the mode already changed. Unsubscribing the old provider first keeps stale providers
			// from raising selectionsChanged. The final OnSelectionsChanged makes listeners
			// re-read the new provider's state.
			set
			{
				mode = value;

				if (restoreObjectProviderCurrent != null)
				{
					restoreObjectProviderCurrent.SelectionsChanged -= new EventHandler(restoreObjectProviderCurrent_SelectionsChanged);
				}

				restoreObjectProviderCurrent = GetRestoreObjectProvider(value);
				restoreObjectProviderCurrent.SelectionsChanged += new EventHandler(restoreObjectProviderCurrent_SelectionsChanged);
				OnSelectionsChanged();
			}
		}

		public string[] Args
		{
			// For example, {"-keys:a,b", "-select:Job1"} gives ExecutionKeys ["a","b"],
			// JobToSelect "Job1" and HasExecutionKeys true. "-keys:" with nothing after it splits
			// to one empty key, which still counts. With no "-keys:" argument, ruidp is left
			// untouched and "-select:" is ignored.
			set
			{
				args = value;

				IEnumerable<string> ExecutionKeys = GetExecutionKeys();
				if (ExecutionKeys.Count() > 0)
				{
					ruidp.ExecutionKeys = Maybe<IEnumerable<string>>.Just(ExecutionKeys);
					ruidp.JobToSelect_ExecutionKey = GetJobToSelect();
					HasExecutionKeys = true;
				}
			}
		}

		public bool HasExecutionKeys { get; private set; }


		public static MainFormController Instance
		{
			get { return instance; }
		}

		public static IPasswordPrompter<CatalogueID> PasswordPrompterInstance
		{
			get { return Instance.PasswordPrompter; }
		}

		public IPasswordPrompter<CatalogueID> PasswordPrompter
		{
			get { return passwordPrompter; }
		}

		public IWin32Window Owner
		{
			get { return owner; }
			set { owner = value; }
		}

		/// <summary>
		/// Runs FindCatalogue through a cancellable popup. On success, path is replaced by the
		/// reduced found path and an alternate destination is recorded for the catalogue's key. If
		/// that step throws, path becomes empty and false is returned. On failure, path keeps the
		/// caller's value.
		/// </summary>
		public bool TryFindBackupPathFromPath(ref string path, FileCatalogue catalogue)
		{
			using (ProgressPopup ProgressPopup = new ProgressPopup(lsFindBackup))
			{
				CatalogueKey Key = catalogue.catalogueMetadata.GetCatalogueKey();

				ProgressPopup.WaitInMilliseconds = 1000;
				ProgressPopup.ProgressState.CancelEnabled = true;
				ProgressPopup.ProgressState.ProgressEnabled = true;

				FindCatalogueArgs FindCatalogueArgs = new FindCatalogueArgs(path, Key);

				ProgressPopup.DisplayAndRun(FindCatalogue, FindCatalogueArgs, owner);

				if (FindCatalogueArgs.Success)
				{
					try
					{
					        // The found catalogue path goes through cutBackDirectoryPath twice,
					        // the same reduction AddAlternateDestinationsForCatalogueKeys applies.
					        // The indexer overwrites any earlier entry for the key.
					        path = PathHandler.cutBackDirectoryPath(PathHandler.cutBackDirectoryPath(FindCatalogueArgs.Path));
					        alternateLocationDictionary[catalogue.catalogueMetadata.GetCatalogueKey()] = (IBackupDestinationForFileCatalogues)SourceHelper.GetDestinationFromPath(path, catalogue.BackupDestination);
						}
					catch
					{
						path = string.Empty;
						FindCatalogueArgs.Success = false;
					}
				}
				return FindCatalogueArgs.Success;
			}
		}

		public void LoadCataloguesFromFolder(string path, int numToLoad)
		{
			LoadCataloguesFromFolders(new string[] { path }, numToLoad);
		}

		/// <summary>
		/// One popup is reused for every path, and container password dialogs are parented on it
		/// while loading. The finally block detaches the prompter even when a load throws. In that
		/// case the exception escapes before ruidp.Open, so Open runs only after all paths load
		/// without throwing.
		/// </summary>
		public void LoadCataloguesFromFolders(IEnumerable<string> paths, int numToLoad)
		{
			using (ProgressPopup ProgressPopup = new ProgressPopup())
			{
				ProgressPopup.ProgressState.CancelEnabled = true;
				ProgressPopup.ProgressState.ProgressEnabled = true;
				containerPasswordPrompter.DialogOwner = ProgressPopup;
				try
				{
					foreach (string Path in paths)
					{
						ProgressPopup.DisplayAndRun(AddToRepository, new LoadCatalogueArgs(Path, numToLoad), owner);
					}
				}
				finally
				{
					containerPasswordPrompter.DialogOwner = null;
					ProgressPopup.UnDisplay();
				}
				ruidp.Open();
			}
		}

		/// <summary>
		/// Passes no argument object, because AddToRepositoryFromAllTapeDrives finds the drives
		/// itself.
		/// </summary>
		public void LoadCataloguesFromTapeDrives()
		{
			using (ProgressPopup ProgressPopup = new ProgressPopup())
			{
				ProgressPopup.WaitInMilliseconds = 1000;
				ProgressPopup.ProgressState.CancelEnabled = true;
				ProgressPopup.ProgressState.ProgressEnabled = true;
				ProgressPopup.DisplayAndRun(AddToRepositoryFromAllTapeDrives, null, owner);
			}
		}

		public void CataloguesLoadKnown(int numToLoad)
		{
			LoadCataloguesFromFolder(BasicPreferences.GetInstance().CataloguesPath, numToLoad);
		}

		public void CataloguesLoadKnownAndDeleted(int numToLoad)
		{
			// Clearing first also empties the alternate locations, so both the current and old
			// catalogue folders load into an empty repository.
			ClearCatalogues();
			string[] paths = { BasicPreferences.GetInstance().CataloguesPath, BasicPreferences.GetInstance().OldCataloguesPath };
			LoadCataloguesFromFolders(paths, numToLoad);
		}

		public void CataloguesBrowseAndLoad(int numToLoad)
		{
			FolderBrowser FolderBrowser = new FolderBrowser(SpecialFolderType.Desktop, lsSelectFolder, FolderBrowserFlags.BrowseForEverything);
			// Show returning false, when the user cancels, loads nothing. After a load, every key
			// ruidp reports as last loaded gets an alternate destination derived from its loaded
			// path.
			if (FolderBrowser.Show(owner))
			{
				LoadCataloguesFromFolder(FolderBrowser.Path, numToLoad);
				AddAlternateDestinationsForCatalogueKeys(ruidp.LastLoadedCatalogueKeys, alternateLocationDictionary);
			}
		}

		public void ClearCatalogues()
		{
			ruidp.Clear();
			alternateLocationDictionary.Clear();
		}

		public void ClearAlternateCatalogueLocations()
		{
			alternateLocationDictionary.Clear();
		}

		public void RegisterRestoreObjectProvider(IProvideRestoreObject obj)
		{
			restoreObjectProviders.Add(obj);
		}

		public bool IsRestoreAllowed
		{
			get
			{
				// Requires RestoreMode to have been set, since it reads the current provider
				// directly.
				return restoreObjectProviderCurrent.IsRestoreAllowed;
			}
		}

		public bool Restore()
		{
			// Looks the provider up again from RestoreMode instead of using the cached current
			// one. Returns false without showing anything when restore is not allowed. Otherwise
			// it returns true once the confirmation dialog closes, whatever the user chose there.
			IProvideRestoreObject IProvideRestoreObject = GetRestoreObjectProvider(RestoreMode);

			if (!IProvideRestoreObject.IsRestoreAllowed)
			{
				return false;
			}

			ConfirmationController ConfirmationController = new ConfirmationController(IProvideRestoreObject.GetRestoreObject());

			using (ConfirmationForm ConfirmationForm = new ConfirmationForm(ConfirmationController))
			{
				// Makes the confirmation form the owner for any dialogs the controller opens while
				// it is shown.
				ConfirmationController.Owner = ConfirmationForm;

				ConfirmationForm.ShowDialog(owner);
			}

			return true;
		}

		public IBackupDestinationForFileCatalogues GetAlternateLocationForCatalogueKey(CatalogueKey key)
		{
			// Keys with no recorded alternate give null, so callers must check before using the
			// result.
			if (alternateLocationDictionary.ContainsKey(key))
			{
				return alternateLocationDictionary[key];
			}
			return null;
		}

		public void ShowLoadCataloguesForm()
		{
			using(var FindCatalogueForm = new FindCatalogueForm(this))
			{
				FindCatalogueForm.ShowDialog(owner);
			}
		}

		public string GetBackupLoadedString()
		{
			// Example: 1 gives "1 backup loaded", 0 gives "0 backups loaded" and 3 gives "3
			// backups loaded".
			if (ruidp.NumberOfCatalogs == 1)
			{
				return lsBackupLoaded;
			}
			else
			{
				return string.Format(MainFormController.lsBackupsLoaded, ruidp.NumberOfCatalogs);
			}
		}

		public void SelectionsToRestoreChanged(int numOfSelections)
		{
		}

		/// <summary>
		/// Existing entries are replaced rather than duplicated. Unlike TryFindBackupPathFromPath,
		/// no original destination is passed to GetDestinationFromPath here.
		/// </summary>
		private void AddAlternateDestinationsForCatalogueKeys(List<KeyValuePair<CatalogueKey,WelmeVio.Traverser.Path>> ids, Dictionary<CatalogueKey, IBackupDestinationForFileCatalogues> dictionaryToAddTo)
		{
			foreach (KeyValuePair<CatalogueKey,WelmeVio.Traverser.Path> kvp in ids)
			{
				if (dictionaryToAddTo.ContainsKey(kvp.Key))
				{
					dictionaryToAddTo.Remove(kvp.Key);
				}
				dictionaryToAddTo.Add(kvp.Key, (IBackupDestinationForFileCatalogues)SourceHelper.GetDestinationFromPath(PathHandler.cutBackDirectoryPath(PathHandler.cutBackDirectoryPath(kvp.Value.LogicalPath)), null));
			}
		}

		#region Execution Keys

		/// <summary>
		/// Only the first matching argument is used, and the match ignores case: "-KEYS:x,y" gives
		/// ["x","y"]. Null args or no match give an empty list.
		/// </summary>
		private IEnumerable<string> GetExecutionKeys()
		{
			List<string> KeyList = new List<string>();

			if (args == null)
			{
				return KeyList;
			}

			const string Specification = "-keys:";

			foreach (string Arg in args)
			{
				if (Arg.StartsWith(Specification, StringComparison.InvariantCultureIgnoreCase))
				{
					return Arg.Substring(Specification.Length).Split(',');
				}
			}

			return KeyList;
		}

		/// <summary>
		/// Unlike GetExecutionKeys, the loop does not stop, so the last "-select:" argument wins.
		/// With none, the result is an empty string.
		/// </summary>
		private string GetJobToSelect()
		{
			string JobName = "";

			if (args != null)
			{
				const string Specification = "-select:";

				foreach (string Arg in args)
				{
				    if (Arg.StartsWith(Specification, StringComparison.InvariantCultureIgnoreCase))
					{
						JobName = Arg.Substring(Specification.Length);
					}
				}
			}

			return JobName;
		}

		#endregion
		/// <summary>
		/// With several providers registered for one mode, the first one registered wins. With
		/// none, the result is null.
		/// </summary>
		private IProvideRestoreObject GetRestoreObjectProvider(RestoreModeType mode)
		{
			foreach (IProvideRestoreObject IProvideRestoreObject in restoreObjectProviders)
			{
				if (IProvideRestoreObject.RestoreModeType == mode)
				{
					return IProvideRestoreObject;
				}
			}

			return null;
		}

		private void AddToRepositoryFromAllTapeDrives(object args, ProgressState progressState)
		{
			string[] tapeDrives = Devcon.FindTapeDrives();
		    // Each drive's position in the FindTapeDrives array is used as its tape index. Every
		    // catalogue path restored from a tape is reduced once with cutBackDirectoryPath and
		    // loaded with a count of 1, all under the same progress state.
		    foreach (LoadCatalogueArgs loadCatalogueArgs in from tapeDrive in tapeDrives.Select((x, i) => new {Value = x, Index = i}) let tapes = TapeUtilities.RestoreCataloguesFromTape(tapeDrive.Index) from tape in tapes select new LoadCatalogueArgs(PathHandler.cutBackDirectoryPath(tape), 1))
		    {
		        AddToRepository(loadCatalogueArgs, progressState);
		    }
		}

		private void AddToRepository(object args, ProgressState progressState)
		{
			// The popup passes its argument as object, so anything that is not a LoadCatalogueArgs
			// is silently ignored.
			LoadCatalogueArgs LoadCatalogueArgs = args as LoadCatalogueArgs;
			if (LoadCatalogueArgs == null)
			{
				return;
			}

			ruidp.AddRepository(LoadCatalogueArgs.FileName, LoadCatalogueArgs.NumToLoad, progressState);
		}

		private void FindCatalogue(object args, ProgressState progressState)
		{
			FindCatalogueArgs FindCatalogueArgs = args as FindCatalogueArgs;
			if (FindCatalogueArgs == null)
			{
				return;
			}

			// A property cannot be passed by ref, so the path is copied to a local first. It is
			// written back even when the search fails.
			string Path = FindCatalogueArgs.Path;

			FindCatalogueArgs.Success = ruidp.TryFindPathToCatalogue(ref Path, FindCatalogueArgs.Key, progressState);

			FindCatalogueArgs.Path = Path;
		}

		public event EventHandler repositoryUpdated;

		public event EventHandler selectionsChanged;

		private void OnSelectionsChanged()
		{
			if (selectionsChanged != null)
			{
				selectionsChanged(this, new EventArgs());
			}
		}

		private void ruidp_RepositoryUpdated(object sender, EventArgs e)
		{
			if (repositoryUpdated != null)
			{
				// Forwards ruidp's own sender, not this controller.
				repositoryUpdated(sender, e);
			}
		}

		private void restoreObjectProviderCurrent_SelectionsChanged(object sender, EventArgs e)
		{
			// Notifications with a null sender are dropped.
			if (sender != null)
			{
				OnSelectionsChanged();
			}
		}

		private void ruidp_ContainerPasswordRequired(object sender, PasswordRequestArgs args)
		{
			// The password is set only when the prompt succeeds; otherwise args.Password keeps
			// whatever value it already had. The caching prompter lets a container ID that was
			// already answered reuse its password.
			if (containerPasswordPrompter.PromptForPassword(args.ContainerId))
			{
				args.Password = containerPasswordPrompter.CurrentPassword(args.ContainerId);
			}
		}
	}

	/// <summary>
	/// A mutable carrier for the object-typed popup callback: TryFindBackupPathFromPath fills the
	/// path and key, and FindCatalogue writes back the found path and the result.
	/// </summary>
	public class FindCatalogueArgs
	{
		private string path;
		private CatalogueKey key;
		private bool success;

		public FindCatalogueArgs(string path, CatalogueKey key)
		{
			this.path = path;
			this.key = key;
		}

		public string Path
		{
			get { return path; }
			set { path = value; }
		}

		public CatalogueKey Key
		{
			get { return key; }
			set { key = value; }
		}

		public bool Success
		{
			get { return success; }
			set { success = value; }
		}
	}

	/// <summary>
	/// Read-only pair of folder path and catalogue count for AddToRepository.
	/// </summary>
	public class LoadCatalogueArgs
	{
		private string filename;
		private int numToLoad;

		public LoadCatalogueArgs(string filename, int numToLoad)
		{
			this.filename = filename;
			this.numToLoad = numToLoad;
		}

		public string FileName
		{
			get { return filename; }
		}

		public int NumToLoad
		{
			get { return numToLoad; }
		}
	}
}
