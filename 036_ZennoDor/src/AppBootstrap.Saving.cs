/*
 * Saves the application's working state: the desktop (layout, settings and modules) for the
 * current scheme, the shell settings file in the user data folder, and the scheme itself with its
 * element stores. SaveSchemeInMode drives a scheme save. It checks the scheme version, keeps the
 * caption or prompts for a new one, and stamps time and version attributes. OpenSchemeAndSave then
 * builds the scheme and security stores and hands them, with the element stores, to TrySaveScheme.
 * SaveDesktop builds a DesktopStore through BuildDesktopStore and copies its layout data into the
 * matching in-memory Layout entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;
using ZennoDor.UI;
using DevExpress.XtraEditors;
using DryIoc;

internal static partial class AppBootstrap
{
	/// <summary>
	/// Does nothing unless IsSaveEnabled is set, and the static constructor leaves it false. Any
	/// exception while building or saving is shown to the user instead of propagating.
	/// </summary>
	internal static void SaveDesktop()
	{
		if (!IsSaveEnabled)
		{
			return;
		}
		try
		{
			ZennoDor.DesktopStore desktopStore = BuildDesktopStore();
			// The desktop store is saved under the current scheme's GUID before the in-memory
			// layouts are touched, so an exception here leaves Layouts unchanged.
			SchemeStorageService.Save(AppSettings.CurrentScheme.GUID, desktopStore);
			LayoutCaptionFilter filter = new LayoutCaptionFilter();
			filter.CaptionStore = desktopStore.LayoutCaption;
			string layoutString = desktopStore.LayoutString;
			// Takes the first Layout that the filter matches against the saved desktop caption. If
			// none matches, only the stored desktop is updated.
			ZennoDor.Layout layout = Layouts.FirstOrDefault(new Func<ZennoDor.Layout, bool>(filter.MatchesCaption));
			if (layout != null)
			{
				layout.LayoutString = layoutString;
				// Settings and modules are cloned so the Layout entry does not share these objects
				// with the desktop store.
				layout.Settings = ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject<ZennoDor.SchemeSettingsStore>(desktopStore.Settings);
				layout.Modules = ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject<ZennoDor.CustomStoreModule[]>(desktopStore.Modules);
			}
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// If the full-screen window has a handle, a cached action runs on that window's thread through
	/// Invoke before the main window's controls are saved. The delegate is created once and reused
	/// through DelegateFactories.RefreshAction.
	/// </summary>
	internal static ZennoDor.DesktopStore BuildDesktopStore()
	{
		bool isHandleCreated = FullScreenWindow.IsHandleCreated;
		if (isHandleCreated)
		{
			ZennoDor.UI.FullScreenForm fullScreenForm = FullScreenWindow;
			Action action = DelegateFactories.RefreshAction;
			if (action == null)
			{
				action = new Action(DelegateFactories.DelegateSource.ReleaseResources);
				DelegateFactories.RefreshAction = action;
			}
			fullScreenForm.Invoke(action);
		}
		MainWindow.saveClassicControl();
		StoreMultiCaption caption = MainWindow.DesktopCaption;
		// A missing or whitespace-only caption is replaced by an individual caption set to the
		// main window's default desktop name, so the built store always carries a non-blank
		// caption.
		if (caption == null || string.IsNullOrWhiteSpace(caption.IndividualCaption))
		{
			caption = new ZennoDor.MultiCaption()
			{
				UseIndividualCaption = true,
				IndividualCaption = MainWindow.DefaultDesktopName
			}.CreateStore();
		}
		return StoreExtensions.BuildDesktopStore(AppSettings, MainWindow, FullScreenWindow, caption);
	}

	/// <summary>
	/// The backup is deleted only when the storage service reports a removal. The main form state
	/// is refreshed only when the removed scheme is the open one.
	/// </summary>
	internal static void RemoveScheme(ZennoDor.AGScheme scheme)
	{
		if (!SchemeStorageService.Remove(scheme.GUID))
		{
			return;
		}
		ZennoDor.UI.SchemeRecovery.SchemeBackup.Delete(scheme);
		if (ReferenceEquals(scheme, AppSettings.CurrentScheme))
		{
			RefreshMainFormState();
		}
	}

	/// <summary>
	/// Returns false both when the storage service reports failure and when it throws. Exceptions
	/// are logged and not rethrown.
	/// </summary>
	private static bool TrySaveScheme(Guid schemeGuid, ZennoDor.SchemeOpeningResult openingResult)
	{
		bool result;
		try
		{
			result = SchemeStorageService.Save(schemeGuid, openingResult);
		}
		catch (Exception ex)
		{
			Logger.Error(ex, ResourceStrings.DecryptString("", 60398));
			result = false;
		}
		return result;
	}

	/// <summary>
	/// DesktopViewStore is left null. The result carries the scheme and security stores plus the
	/// five element collections, each wrapped from the container's node lists.
	/// </summary>
	private static ZennoDor.SchemeOpeningResult CreateSchemeOpeningResult(ZennoDor.SchemeStore schemeStore, ZennoDor.SecurityStore securityStore, ZennoDor.Classes.ElementsContainerBase elements)
	{
		return new ZennoDor.SchemeOpeningResult
		{
			SchemeStore = schemeStore,
			DesktopViewStore = null,
			SecurityStore = securityStore,
			DevicesStore = new ZennoDor.ElementsStore(elements.Devices.Nodes),
			GeoFencesStore = new ZennoDor.ElementsStore(elements.GeoFences.Nodes),
			DriversStore = new ZennoDor.ElementsStore(elements.Drivers.Nodes),
			ImplementsStore = new ZennoDor.ElementsStore(elements.Implements.Nodes),
			TasksStore = new ZennoDor.ElementsStore(elements.Tasks.Nodes)
		};
	}

	/// <summary>
	/// Makes sure the user data folder exists first. If it cannot be checked or created, the user
	/// is told and the desktop file is not written.
	/// </summary>
	internal static void SaveDesktopFile(ZennoDor.UI.Classes.GlobalSettings globalSettings, ZennoDor.ShellSettingsStore shsStore)
	{
		try
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(ZennoDor.Classes.GlobalSettings.userDataFolder);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_CreateOrOpenUserDataFolderError + Environment.NewLine + ex.Message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		try
		{
			// Resolves the storage from the DI container in its current scope. Resolution throws
			// if no IStorage is registered, and the catch below turns that into a message.
			ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).Resolve<GarraTix.IStorage>(IfUnresolved.Throw).Save(ZennoDor.Classes.GlobalSettings.desktopFileName, shsStore, true, true);
		}
		catch (Exception ex)
		{
			XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// In Save mode for a scheme already in storage, the caption is kept. It is forced to an
	/// individual caption only when the scheme is empty or lacks one, falling back to the default
	/// caption when empty. Every other case, including Save for a scheme not yet stored, prompts
	/// for a caption, and cancelling returns false without saving.
	/// </summary>
	private static bool SaveSchemeInMode(SchemeSaveMode swsMode)
	{
		ZennoDor.AGScheme agscheme = AppSettings.CurrentScheme;
		if (!ValidateSchemeVersion(agscheme))
		{
			return false;
		}
		if (swsMode == SchemeSaveMode.Save && SchemeStorageService.Exists(agscheme.GUID))
		{
			if (agscheme.IsEmpty || !agscheme.UseIndividualCaption)
			{
				agscheme.UseIndividualCaption = true;
				if (string.IsNullOrEmpty(agscheme.IndividualCaption))
				{
					agscheme.IndividualCaption = agscheme.DefaultCaption;
				}
			}
		}
		else
		{
			string text = PromptForSchemeCaption(agscheme.Caption);
			if (text == null)
			{
				return false;
			}
			// An unmodified scheme gets its desktop saved first, under the GUID it has before any
			// GUID change below.
			if (!agscheme.WasModified)
			{
				SaveDesktop();
			}
			if (swsMode == SchemeSaveMode.SaveAndChangeGUID)
			{
				agscheme.GUID = Guid.NewGuid();
			}
			agscheme.UseIndividualCaption = true;
			// The entered text becomes the caption, the individual caption and the name at once,
			// and the translate table is cleared.
			agscheme.IndividualCaption = agscheme.Caption = agscheme.Name = text;
			agscheme.TranslateTable = null;
			agscheme.UseIndividualCaption = true;
		}
		agscheme.SetTimeAttributes();
		// Records the running assembly's version, which ValidateSchemeVersion compares against on
		// later saves.
		agscheme.CreatedByVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		agscheme.NewFormat = true;
		return OpenSchemeAndSave();
	}

	/// <summary>
	/// Returns true when the recorded version cannot be parsed or is not newer than the running
	/// assembly. For example, a scheme stamped 2.1.0 saved from 2.0.5 is newer and triggers the
	/// warning. In that case the warning runs on the main window's thread, and the result is
	/// whatever ErrorShown holds afterwards.
	/// </summary>
	private static bool ValidateSchemeVersion(ZennoDor.AGScheme scheme)
	{
		Version version;
		if (!Version.TryParse(scheme.CreatedByVersion, out version) || version <= Assembly.GetExecutingAssembly().GetName().Version)
		{
			return true;
		}
		SaveNewerSchemeWarning warning = new SaveNewerSchemeWarning();
		warning.ErrorShown = true;
		MainWindow.Invoke(new Action(warning.ShowSaveNewerSchemeError));
		return warning.ErrorShown;
	}

	/// <summary>
	/// Shows the rename dialog owned by the main window, going through Invoke when called off the
	/// UI thread. Returns null unless the dialog closed with OK.
	/// </summary>
	private static string PromptForSchemeCaption(string caption)
	{
		RenameDialogPresenter presenter = new RenameDialogPresenter();
		presenter.RenameForm = new ZennoDor.UI.SchemeRenameForm(caption, SchemeRenameFormTypeEnum.SaveAs);
		ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(presenter.RenameForm);
		if (MainWindow.InvokeRequired)
		{
			MainWindow.Invoke(new Action(presenter.ShowRenameDialog));
		}
		else
		{
			presenter.RenameForm.ShowDialog(MainWindow);
		}
		if (presenter.RenameForm.DialogResult != DialogResult.OK)
		{
			return null;
		}
		return presenter.RenameForm.Caption;
	}

	/// <summary>
	/// Logs the scheme name, GUID and element counts, then builds the stores from the current
	/// application state and saves them under the scheme's GUID.
	/// </summary>
	private static bool OpenSchemeAndSave()
	{
		ZennoDor.AGScheme scheme = AppSettings.CurrentScheme;
		string format = ResourceStrings.DecryptString("", 57666);
		object[] args = new object[3];
		args[0] = scheme.Name;
		args[1] = scheme.GUID.ToString();
		args[2] = AppSettings.GetElementsCountsForLogger();
		ZennoDor.Classes.GlobalSettings.LogInfo(format, args);
		ZennoDor.SchemeStore schemeStore = StoreExtensions.BuildSchemeStore(AppSettings, MainWindow, FullScreenWindow);
		ZennoDor.SecurityStore securityStore = StoreExtensions.BuildSecurityStore(AppSettings);
		ZennoDor.SchemeOpeningResult openingResult = CreateSchemeOpeningResult(schemeStore, securityStore, AppSettings);
		return TrySaveScheme(scheme.GUID, openingResult);
	}

	/// <summary>
	/// The events are weak-event wrappers, and LoadedAssemblies matches assembly names ignoring
	/// case.
	/// </summary>
	static AppBootstrap()
	{
		IsInitialized = false;
		IsLoading = false;
		LayoutChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		SchemeSaved = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		DesktopChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		SchemeOpened = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		SettingsChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		SchemeClosed = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		StateChanged = new SmartWeakEvent.SmartWeakEvent<EventHandler>();
		PendingEvents = new Queue<SmartWeakEvent.SmartWeakEvent<EventHandler>>();
		IsClosing = false;
		IsRestoring = false;
		IsSaveEnabled = false;
		CustomSetupWindow = null;
		CurrentElementType = ElementType.Unknown;
		TranslatorWindow = null;
		ElementNodesByGuid = null;
		SkinFolderNameFormat = ResourceStrings.DecryptString("", 57708);
		Layouts = new List<ZennoDor.Layout>();
		openedSchemeNames = new HashSet<string>();
		closedSchemeNames = new HashSet<string>();
		AssemblyLoadLock = new object();
		LoadedAssemblies = new ConcurrentDictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Thresholds are checked from highest down, so the string for the largest threshold not above
	/// build wins. For example, 461500 is below 528040 and 461808 but at least 461308, so the third
	/// string is returned. Anything below 378389 gets the final string.
	/// </summary>
	internal static string GetVersionName(int build)
	{
		if (build >= 528040)
		{
			return ResourceStrings.DecryptString("", 60178);
		}
		if (build >= 461808)
		{
			return ResourceStrings.DecryptString("", 63022);
		}
		if (build >= 461308)
		{
			return ResourceStrings.DecryptString("", 58313);
		}
		if (build >= 460798)
		{
			return ResourceStrings.DecryptString("", 58183);
		}
		if (build >= 394802)
		{
			return ResourceStrings.DecryptString("", 61367);
		}
		if (build >= 394254)
		{
			return ResourceStrings.DecryptString("", 60211);
		}
		if (build >= 393295)
		{
			return ResourceStrings.DecryptString("", 63127);
		}
		if (build >= 379893)
		{
			return ResourceStrings.DecryptString("", 57807);
		}
		if (build >= 378675)
		{
			return ResourceStrings.DecryptString("", 58624);
		}
		if (build >= 378389)
		{
			return ResourceStrings.DecryptString("", 60770);
		}
		return ResourceStrings.DecryptString("", 59454);
	}
}
