/*
 * Loads a scheme into the main window and applies its settings. LoadSchemeAsync replaces the
 * storage registration and asks whether to discard changes, returning early if the answer is no.
 * It then sets the main and constructor windows busy, tears down the current modules, panels and
 * docking through ShutdownModulesAsync, and has shellHost load the scheme. ApplySchemeAsync then
 * restores the desktop, the constructor and translator panels and the right-to-left layout, and
 * asks about newer-build or recompiled schemes. Settings, MainWindow and the static option
 * properties hold the state that all steps share.
 */
using GarraTix;
using ZennoDor;
using DevExpress.XtraEditors;
using DryIoc;
using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

internal static partial class AppBootstrap
{
	internal static async Task ShutdownModulesAsync()
	{
		MainWindow.ActiveControl = null;
		MainWindow.Clear();
		Settings.includedSchemes.Clear();
		Settings.CurrentScheme = null;
		// Unsubscribing stops the outgoing tech-control module from calling the settings handler,
		// and the null check covers schemes without that module.
		if (Settings.techControlModule != null)
		{
			((ITechControl)Settings.techControlModule.Module).MileagesUpdated -= Settings.GlobalSettings_MileagesUpdated;
		}
		CloseAllModules();
		RefreshDockPanels();
		await Settings.ModifySchemeAsync(DelegateCache.Instance.ClearModuleReferences);
		Settings.progressBar.OLEText = MainWindow.GetStatusText(MainWindow.StatusState);
		MainWindow.ActivePanel = null;
		MainWindow.ActiveModule = null;
		MainWindow.PanelLayouts.Clear();
		MainWindow.OpenedPanels.Clear();
		MainWindow.ResetPanels();
		// The dock manager is cleared and then initialized again so the next scheme's layout
		// starts from an empty dock.
		MainWindow.dockManager.Clear();
		MainWindow.dockManager.ForceInitialize();
		GC.Collect();
	}

	internal static async Task ApplySchemeAsync(Guid schemeId, ShellSettingsStore settings, bool isInternal, SchemeLoadingResult loadResult)
	{
		// An internal load saves the desktop only when a scheme is open and has no modifications.
		if (isInternal)
		{
			if (Settings.CurrentScheme != null && !Settings.CurrentScheme.WasModified)
			{
				SaveDesktop();
			}
		}
		else
		{
			ArrangeModuleDocking(MainWindow.dockManager, Settings.installedModules.Cast<ZennoDor.UI.Classes.InstalledModule>().ToList(), MainWindow.ViewOptions.showCaptions, false);
			if (loadResult.AnyPanelAdded)
			{
				// The restore prompt needs the app setting to parse as true and a Yes answer; the
				// reload runs in Internal mode, and clearing Recompiling skips the save prompt
				// further down.
				if (bool.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("", 63600)], out bool restoreDesktop) && restoreDesktop
					&& XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_RestoreDesktopQuestion, Settings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					await LoadSchemeAsync(schemeId, SchemeLoadMode.Internal, null);
					loadResult.Recompiling = false;
				}
			}
		}

		// A null store, or a null part of it, falls back to a new default instance, so Visible
		// comes from the defaults.
		ConstructorSettings constructorSettings = settings?.ConstructorSettings ?? new ConstructorSettings();
		TranslatorSettings translatorSettings = settings?.TranslatorSettings ?? new TranslatorSettings();
		ConstructorOptions = constructorSettings;
		if (ConstructorOptions.Visible)
		{
			MainWindow.ShowConstructorPanel();
		}
		TranslatorOptions = translatorSettings;
		if (TranslatorOptions.Visible)
		{
			MainWindow.ShowTranslatorPanel();
		}

		// Precedence starts with the window's current value, then the translation for
		// Settings.Lang, then a non-blank RTL string; if RTL is "garbage", Enum.TryParse sets
		// rightToLeft to RightToLeft.No.
		RightToLeft rightToLeft = MainWindow.RightToLeft;
		Settings.TryGetRightToLeftFromTranslation(Settings.Lang, ref rightToLeft);
		if (settings != null && !string.IsNullOrWhiteSpace(settings.RTL))
		{
			Enum.TryParse(settings.RTL, true, out rightToLeft);
		}
		// Inherit is never assigned, and no assignment happens when the value is unchanged.
		if (rightToLeft != MainWindow.RightToLeft && rightToLeft != RightToLeft.Inherit)
		{
			MainWindow.RightToLeft = rightToLeft;
		}

		bool openNewerScheme = false;
		// A scheme from a newer build turns off the recompile prompt, and if the user confirms it
		// is marked modified at the end.
		if (IsSchemeFromNewerBuild())
		{
			loadResult.Recompiling = false;
			Initialized = false;
			openNewerScheme = ConfirmOpenNewerScheme();
		}

		if (loadResult.Recompiling)
		{
			// The caption is refreshed whether or not the user chooses to save.
			if (bool.TryParse(ConfigurationManager.AppSettings[ResourceStrings.Decrypt("", 62971)], out bool askToSave) && askToSave)
			{
				if (XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_SaveModifiedSchemeQuestion, Settings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Settings.progressBar.Max = 0;
					Settings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Saving;
					SaveScheme(Settings, default(SchemeSaveMode));
				}
				MainWindow.RefreshSchemeCaption();
			}
		}

		Settings.progressBar.Max = 0;
		Settings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;
		if (openNewerScheme)
		{
			MainWindow.SetSchemeModified(true);
		}
	}

	internal static async Task LoadSchemeAsync(Guid schemeId, SchemeLoadMode mode, ShellSettingsStore settings)
	{
		ZennoDor.UI.Classes.GlobalSettings.InitializeDirectories();
		// Replace overwrites any earlier IStorage registration, so each load resolves new storage.
		ZennoDor.Classes.GlobalSettings.Container.RegisterInstance(typeof(IStorage), CreateStorage(), IfAlreadyRegistered.Replace);
		bool isInternal = mode == SchemeLoadMode.Internal;
		if (!ConfirmDiscardChanges(Settings, mode))
		{
			return;
		}
		// Only Normal loads go into the recently used list.
		if (mode == SchemeLoadMode.Normal)
		{
			MainWindow.AddSchemeToRecentlyUsedSchemes(schemeId);
		}

		try
		{
			MainWindow.EnterBusyState();
			ConstructorWindow?.EnterBusyState();
			await ShutdownModulesAsync();
			PrepareForSchemeLoad();
			MainWindow.PreviousDesktopName = MainWindow.CurrentDesktopName;
			MainWindow.Reset();
			ZennoDor.Classes.GlobalSettings.LogInfo("Загрузка при запуске приложения" + Environment.NewLine + "Схема {0}", new object[] { schemeId.ToString() });

			SchemeLoadingResult loadResult;
			try
			{
				loadResult = await shellHost.LoadSchemeAsync(schemeId, isInternal);
			}
			catch (WrappedException ex)
			{
				ZennoDor.Classes.GlobalSettings.LogFatal("Ошибка при загрузке схемы при запуске приложения", ex, null, Array.Empty<object>());
				schemeId = default(Guid);
				isInternal = false;
				loadResult = await shellHost.LoadSchemeAsync(schemeId, isInternal);
			}

			ApplyOpeningResult(shellHost.OpeningResult, shellHost.ViewSettings);
			MainWindow.ApplyLoadedLayout();
			await ApplySchemeAsync(schemeId, settings, isInternal, loadResult);
		}
		finally
		{
			MainWindow.ExitBusyState();
			ConstructorWindow?.ExitBusyState();
		}
	}

	/// <summary>
	/// As async void, this returns to the caller at the first incomplete await, and its exceptions
	/// do not travel through a Task.
	/// </summary>
	internal static async void CloseAllModules()
	{
		await Settings.CloseInstalledModules();
	}
}
