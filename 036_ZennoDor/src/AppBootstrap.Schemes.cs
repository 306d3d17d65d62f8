/*
 * Resolves shared services from the DryIoc container's current scope and drives scheme lifecycle
 * steps around them. When the application config cannot be read, the user picks one of two files,
 * which is copied into place before appSettings is reread. Other methods record opening results,
 * build backup archives containing only selected stores, decide whether a modified scheme may be
 * closed, and save the current scheme before refreshing captions and notifying settings listeners.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.Utils.Localization;
using DevExpress.XtraEditors;
using DryIoc;
using NLog;

internal static partial class AppBootstrap
{
	/// <summary>
	/// Each access resolves again from the current scope; IfUnresolved.Throw makes a missing
	/// registration throw instead of yielding null.
	/// </summary>
	public static ISchemeStorage SchemeStorageService => DryIoc.Resolver.Resolve<ISchemeStorage>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw);

	public static ILogger Logger => DryIoc.Resolver.Resolve<ILogger>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw);

	public static FullSchemeFileNameGenerator FileNameGenerator => DryIoc.Resolver.Resolve<FullSchemeFileNameGenerator>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope), IfUnresolved.Throw);

	/// <summary>
	/// failed is true when the user cancels, the chosen source is missing, the copy throws or the
	/// config is still unreadable afterwards.
	/// </summary>
	private static void RepairConfigFile(out bool failed)
	{
		if (IsConfigReadable())
		{
			failed = false;
			return;
		}
		// The active localizer is saved so the finally block can restore it on every return path.
		XtraLocalizer<DevExpress.XtraEditors.Controls.StringId> obj = DevExpress.XtraEditors.Controls.Localizer.Active;
		try
		{
			DevExpress.XtraEditors.Controls.Localizer.Active = new XtraMessageBoxLocalizer(obj, ResourceStrings.DecryptString("重复的绑定密码", 63111), ResourceStrings.DecryptString("未应用对同步数据库的更改", 60375));
			string text2 = ResourceStrings.DecryptString("", 60971) + "\t" + ResourceStrings.DecryptString("", 59474) + "\t" + ResourceStrings.DecryptString("", 59487);
			DialogResult f = XtraMessageBox.Show(text2, ResourceStrings.DecryptString("Настройки решателя", 58216), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
			// Cancel, or closing the box, yields a result that is neither Yes nor No and ends the
			// repair as failed.
			if (f != DialogResult.Yes && f != DialogResult.No)
			{
				failed = true;
				return;
			}
			// Yes and No each select a different source file to copy.
			string text = (f == DialogResult.Yes) ? ResourceStrings.DecryptString("gcn1.sync.sdf", 60575) : ResourceStrings.DecryptString("gcn1.sync.sync", 60357);
			if (!File.Exists(text))
			{
				XtraMessageBox.Show(ResourceStrings.DecryptString("Ошибка в конфигурационном файле gcn1.exe.config", 62490) + Environment.NewLine + ResourceStrings.DecryptString("", 60084), ResourceStrings.DecryptString("Настройки решателя", 58216), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				failed = true;
				return;
			}
			try
			{
				// File.Copy without an overwrite flag throws if the destination already exists, so
				// that case also ends in the catch below.
				File.Copy(text, ResourceStrings.DecryptString("gcn1.sync", 63023));
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ResourceStrings.DecryptString("Ошибка создания файла gcn1.sync", 62490) + Environment.NewLine + ResourceStrings.DecryptString("Сообщение: ", 62059) + ex.Message, ResourceStrings.DecryptString("Настройки решателя", 58216), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				failed = true;
				return;
			}
			// RefreshSection makes ConfigurationManager reread appSettings from disk, so the check
			// below sees the copied file rather than the cached failure.
			ConfigurationManager.RefreshSection(ResourceStrings.DecryptString("appSettings", 59453));
			if (!IsConfigReadable())
			{
				XtraMessageBox.Show(ResourceStrings.DecryptString("Ошибка в конфигурационном файле gcn1.exe.config", 62490), ResourceStrings.DecryptString("Настройки решателя", 58216), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				failed = true;
				return;
			}
		}
		finally
		{
			DevExpress.XtraEditors.Controls.Localizer.Active = obj;
		}
		failed = false;
	}

	/// <summary>
	/// Reading AppSettings forces the config to be parsed; any exception counts as unreadable.
	/// </summary>
	private static bool IsConfigReadable()
	{
		try
		{
			_ = ConfigurationManager.AppSettings;
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public static void ApplyOpeningResult(SchemeOpeningResult openingResult, OptionsFormViewSettings viewSettings)
	{
		SecuritySettingsPresent = openingResult.AreThereSecuritySettings;
		OptionsFormViewSettings obj = viewSettings;
		// A null viewSettings is replaced by a fresh default instance, so OptionsViewSettings is
		// never set to null here.
		if (obj == null)
		{
			obj = new OptionsFormViewSettings();
		}
		OptionsViewSettings = obj;
	}

	/// <summary>
	/// Returns null when the scheme cannot be loaded; otherwise each of the five stores is cut down
	/// to the selected GUIDs before archiving.
	/// </summary>
	public static MemoryStream BackupScheme(Guid schemeGuid, ExportSelection selection)
	{
		SchemeOpeningResult obj = SchemeStorageService.Load(schemeGuid);
		if (obj == null)
		{
			return null;
		}
		obj.DevicesStore = FilterElementsStore(obj.DevicesStore, selection.Devices);
		obj.GeoFencesStore = FilterElementsStore(obj.GeoFencesStore, selection.Geofences);
		obj.DriversStore = FilterElementsStore(obj.DriversStore, selection.Drivers);
		obj.ImplementsStore = FilterElementsStore(obj.ImplementsStore, selection.Implements);
		obj.TasksStore = FilterElementsStore(obj.TasksStore, selection.Tasks);
		return SchemeBackup.BuildBackupArchive(obj);
	}

	private static ElementsStore FilterElementsStore(ElementsStore source, IList<Guid> guids)
	{
		ElementFilterContext context = new ElementFilterContext();
		context.GuidList = guids;
		ElementsStore obj = new ElementsStore();
		GroupStore[] groups = source.Groups;
		// Null arrays stay null rather than becoming empty; groups and elements use separate
		// predicates of the same context.
		obj.Groups = (groups == null) ? null : groups.Where(context.ContainsGroupGuid).ToArray();
		ElementStore[] elements = source.Elements;
		obj.Elements = (elements == null) ? null : elements.Where(context.ContainsElementGroupGuid).ToArray();
		return obj;
	}

	/// <summary>
	/// Returns true when closing may proceed. The checks run in order: no scheme, unmodified
	/// (desktop is saved), Reload or Silent mode, then only default elements; just after those does
	/// the user get a prompt.
	/// </summary>
	internal static bool ConfirmSchemeClose(GlobalSettings settings, LoadMode mode)
	{
		AGScheme obj = settings.CurrentScheme;
		if (obj == null)
		{
			return true;
		}
		if (!settings.CurrentScheme.WasModified)
		{
			SaveDesktop();
			return true;
		}
		if (mode == LoadMode.Reload || mode == LoadMode.Silent)
		{
			return true;
		}
		if (settings.HasOnlyDefaultElements())
		{
			return true;
		}
		bool result = true;
		DialogResult answer;
		// This mode offers only OK or Cancel, so nothing is saved and OK returns true.
		if (mode == LoadMode.RestorePreviousScheme)
		{
			answer = XtraMessageBox.Show(MainWindow, ZennoDor.Classes.GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
		}
		else
		{
			answer = XtraMessageBox.Show(MainWindow, ZennoDor.Classes.GlobalSettings.CommonFields.str_SaveCurrentSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == DialogResult.Yes)
			{
				// A failed save returns false; answering No returns true without saving.
				result = SaveSchemeInMode(default);
				if (result)
				{
					SaveDesktop();
				}
			}
		}
		// On Cancel the scheme lookup is rewired and the window marked dirty, and close is
		// refused.
		if (answer == DialogResult.Cancel)
		{
			MainWindow.WireConstructorSchemeLookUp();
			MainWindow.MarkDirty();
			return false;
		}
		return result;
	}

	internal static void SaveCurrentScheme(GlobalSettings settings, SchemeSaveMode saveMode = default)
	{
		// The refresher carries the settings so RefreshCaptions can reach them when invoked on the
		// UI thread.
		CaptionRefresher refresher = new CaptionRefresher();
		refresher.GlobalSettingsRef = settings;
		if (!SaveSchemeInMode(saveMode))
		{
			return;
		}
		SaveDesktop();
		// The GUID is captured before RefreshSchemes, which may change what CurrentScheme refers
		// to.
		Guid guid = refresher.GlobalSettingsRef.CurrentScheme.GUID;
		refresher.GlobalSettingsRef.RefreshSchemes();
		refresher.GlobalSettingsRef.CurrentScheme.WasModified = false;
		if (refresher.GlobalSettingsRef.CurrentScheme != null)
		{
			// Invoke runs the caption refresh on the main window's thread and waits for it to
			// finish.
			MainWindow.Invoke(new Action(refresher.RefreshCaptions));
		}
		else
		{
			RunLegacyOperation(guid, default);
		}
		// Listeners are told about the save only after the scheme and desktop have been saved.
		foreach (ISettingsEventRaiser raiser in GetSettingsEventRaisers())
		{
			raiser.RaiseSettingsSaved();
		}
	}
}
