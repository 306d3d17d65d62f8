/*
 * Opens the settings dialog for an element type and keeps the DevExpress bar items in step with
 * their AGBarItem models. ShowElementForm builds the dialog into the shared
 * AppBootstrap.CustomSetupWindow and hands it the element type's option store. It notifies every
 * installed module through ApplySettingsToModules before the dialog opens and again after it
 * closes. The bar-item handlers find the bar control whose Tag is the changed model and copy its
 * caption, image, visibility or enabled state onto it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;
using ZennoDor.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZennoDor.UI.Extenders;
using ZennoDor.Extenders;
using GarraTix;
using System.Collections.Generic;

namespace ZennoDor.UI
{
	public partial class MainForm : IProgressStatus
	{
		/// <summary>
		///  Создание окна для редактирования общих настроек
		/// </summary>
		internal void ShowElementForm(Form _parent, GarraTix.ElementType elType, Guid elementGuid = new Guid(), Action<OptionsFormStore> prepareFormAction = null)
		{
			// The current element type stays set while the dialog is open and is put back to None
			// on both exit paths below.
			AppBootstrap.CurrentElementType = elType;
			OptionsFormStore _fs = AppBootstrap.OptionsViewSettings.GetFormStore(elType);
			switch (elType)
			{
				case GarraTix.ElementType.Detectors: AppBootstrap.CustomSetupWindow = new OptionsForm(); break;
				// Holding Shift when the window is opened starts the element form with IsDirty
				// set.
				case GarraTix.ElementType.Devices: AppBootstrap.CustomSetupWindow = new ElementsForm() { IsDirty = (ModifierKeys.HasFlag(Keys.Shift)) }; break;
				case GarraTix.ElementType.Implements: AppBootstrap.CustomSetupWindow = new ElementsForm() { IsDirty = (ModifierKeys.HasFlag(Keys.Shift)) }; break;
				case GarraTix.ElementType.ControlSchedule: AppBootstrap.CustomSetupWindow = new ElementsForm() { IsDirty = (ModifierKeys.HasFlag(Keys.Shift)) }; break;
				case GarraTix.ElementType.GeoFences: AppBootstrap.CustomSetupWindow = new ElementsForm() { IsDirty = (ModifierKeys.HasFlag(Keys.Shift)) }; break;
				case GarraTix.ElementType.Drivers: AppBootstrap.CustomSetupWindow = new ElementsForm() { IsDirty = (ModifierKeys.HasFlag(Keys.Shift)) }; break;
				case GarraTix.ElementType.Administration: AppBootstrap.CustomSetupWindow = new AdministrativeForm(); break;
			}
			// The default argument new Guid() equals Guid.Empty, so leaving it out keeps the guid
			// the store already holds; only ElementsFormStore carries a guid.
			if (elementGuid != Guid.Empty && _fs is ElementsFormStore)
			{
				((ElementsFormStore)_fs).guid = elementGuid;
			}
			// With no window built there is nothing to show, so the method leaves before resetting
			// alerts or notifying modules.
			if (AppBootstrap.CustomSetupWindow == null)
			{
				AppBootstrap.CurrentElementType = GarraTix.ElementType.None;
				return;
			}

			ResetAlerts();
			// Modules are told before the dialog opens, so they can act on the settings before the
			// user edits them.
			ApplySettingsToModules(GarraTix.SettingsType._Modules_BeforeOptionsFormShowDialog, elType);

			GlobalSettings.LogInfo($"Открытие окна настроек для создоваемого элемента {elType}");

			if (prepareFormAction != null)
			{
				// The caller's preparation runs on the store before the window gets it, so its
				// changes are visible when the form loads.
				prepareFormAction(_fs);
			}
			AppBootstrap.CustomSetupWindow.OptionsStore = _fs;
			AppBootstrap.CustomSetupWindow.SelectedElementType = elType;

			AppBootstrap.CustomSetupWindow.RightToLeft = RightToLeft;
			ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(AppBootstrap.CustomSetupWindow);
			// ShowDialog blocks until the dialog closes, so the global reference is cleared and
			// modules are notified only after the user is done.
			AppBootstrap.CustomSetupWindow.ShowDialog(_parent);
			AppBootstrap.CustomSetupWindow = null;

			ApplySettingsToModules(GarraTix.SettingsType._Modules_AfterOptionsFormShowDialog, elType);
			GlobalSettings.LogInfo($"Окно настроек опермодуля закрылось для элемента {elType}");
			AppBootstrap.CurrentElementType = GarraTix.ElementType.None;

		}

		/// <summary>
		///  Вызов индивидуальных действий для всех модулей
		/// </summary>
		private void ApplySettingsToModules(GarraTix.SettingsType settingsType, GarraTix.ElementType elType)
		{
			// The node arrays and guid maps are read once and the same references are passed to
			// every module's PrevSettingsDelegatesShell.
			ElementNode[] Devices = AppBootstrap.AppSettings.Devices.Nodes;
			Dictionary<Guid, GroupOrElementInfo> DevicesGuids = AppBootstrap.AppSettings.Devices.ElementGuids;
			ElementNode[] GeoFences = AppBootstrap.AppSettings.GeoFences.Nodes;
			Dictionary<Guid, GroupOrElementInfo> GeoFencesGuids = AppBootstrap.AppSettings.GeoFences.ElementGuids;
			ElementNode[] Drivers = AppBootstrap.AppSettings.Drivers.Nodes;
			Dictionary<Guid, GroupOrElementInfo> DriversGuids = AppBootstrap.AppSettings.Drivers.ElementGuids;
			ElementNode[] Implements = AppBootstrap.AppSettings.Implements.Nodes;
			Dictionary<Guid, GroupOrElementInfo> ImplementsGuids = AppBootstrap.AppSettings.Implements.ElementGuids;
			ElementNode[] Tasks = AppBootstrap.AppSettings.Tasks.Nodes;
			Dictionary<Guid, GroupOrElementInfo> TasksGuids = AppBootstrap.AppSettings.Tasks.ElementGuids;
			Dictionary<InstalledModule, string> exceptions = new Dictionary<InstalledModule, string>();
			List<InstalledModule> installedModules = AppBootstrap.AppSettings.GetModulesIncludesAutoAdded().ToList();
			// Each module runs in its own try block, so one throwing module does not stop the rest
			// from being notified.
			for (int i = 0; i < installedModules.Count; i++)
			{
				InstalledModule iModule = installedModules[i];
				try
				{
					// Провайдер имееет ссылку на GlabalSettings, поэтому GlabalSettings обновитсүя
					PrevSettingsDelegatesShell prevSettings = new PrevSettingsDelegatesShell(iModule,
						iModule.CommonSettings, iModule.IndividualSettings, AppBootstrap.AppSettings,
						Devices, DevicesGuids, GeoFences, GeoFencesGuids, Drivers, DriversGuids, Implements, ImplementsGuids, Tasks, TasksGuids);
					iModule.Module.FireChanges(iModule.ShellProvider, settingsType, elType, prevSettings, Guid.Empty);
				}
				catch (Exception ex)
				{
					GlobalSettings.LogFatal("Не удалось обработать событие на сохранение настроек в модуле.", ex, iModule);
					exceptions.Add(iModule, ex.getExMessage());
				}
			}
			// All failures are shown in one box: the header text, then one "Caption  -  message"
			// line per failed module. For example, two failures give the header plus two lines.
			if (exceptions.Count > 0)
			{
				string msg = GlobalSettings.CommonFields.str_ThereAreExceptions;
				foreach (var ex in exceptions)
				{
					msg += Environment.NewLine + ex.Key.Caption + "  -  " + ex.Value;
				}
				XtraMessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		internal void UpdateStoreCheck()
		{
			// The check item shows whether the constructor window is currently open.
			bool isShow = AppBootstrap.ConstructorWindow != null;
			lockLayoutItem.Checked = isShow;
		}

		internal void UpdateProfileCheck()
		{
			// The check item shows whether the translator window is currently open.
			bool isShow = AppBootstrap.TranslatorWindow != null;
			profileCheckItem.Checked = isShow;
		}

		/// <summary>
		/// This is a linear scan of barManager.Items. Tag is typed object, so the comparison is by
		/// reference and returns the first bar item created for this model, or null.
		/// </summary>
		private BarItem FindBarItem(AGBarItem item)
		{
			foreach (BarItem bItem in barManager.Items)
			{
				if (bItem.Tag == item)
				{
					return bItem;
				}
			}
			return null;
		}

		private void OnItemCaptionChanged(object sender, EventArgs e)
		{
			// Senders that are not an AGBarItem, or that have no bar item, are ignored.
			var item = sender as AGBarItem;
			if (item == null)
			{
				return;
			}
			var btn = FindBarItem(item);
			if (btn == null)
			{
				return;
			}
			// The hint mirrors the caption, so the tooltip changes along with the text.
			btn.Hint = item.Caption;
			btn.Caption = item.Caption;
		}
		private void OnItemImageChanged(object sender, EventArgs e)
		{
			var item = sender as AGBarItem;
			if (item == null)
			{
				return;
			}
			var btn = FindBarItem(item);
			if (btn == null)
			{
				return;
			}
			// Only the raster image is copied here; SVG settings are set only through
			// ApplyImageOptions.
			btn.ImageOptions.Image = item.Glyph;
		}
		private static void ApplyImageOptions(BarItem btn, AgImageOptions agImageOptions)
		{
			btn.ImageOptions.Image = agImageOptions.Image;
			btn.ImageOptions.SvgImage = agImageOptions.SvgImage;
			btn.ImageOptions.SvgImageSize = agImageOptions.SvgImageSize;
		}
		private void OnItemVisibilityChanged(object sender, EventArgs e)
		{
			var item = sender as AGBarItem;
			if (item == null)
			{
				return;
			}
			var btn = FindBarItem(item);
			if (btn == null)
			{
				return;
			}
			// The boolean Visible maps to Always or Never and never to any other visibility value.
			btn.Visibility = (item.Visible ? BarItemVisibility.Always : BarItemVisibility.Never);
		}
		private void OnItemEnabledChanged(object sender, EventArgs e)
		{
			var item = sender as AGBarItem;
			if (item == null)
			{
				return;
			}
			var btn = FindBarItem(item);
			if (btn == null)
			{
				return;
			}
			btn.Enabled = item.Enabled;
		}
		private bool IsBarCheckChecked(AGBarCheck checkItem)
		{
			// Returns false both when no bar item is found and when the one found is not a
			// BarCheckItem.
			var cItem = FindBarItem(checkItem) as BarCheckItem;
			if (cItem == null)
			{
				return false;
			}

			return cItem.Checked;
		}
		private void SetBarCheckChecked(AGBarCheck checkItem, bool value)
		{
			// When the check bar item is missing, the value is dropped without any error.
			var cItem = FindBarItem(checkItem) as BarCheckItem;
			if (cItem != null)
			{
				cItem.Checked = value;
			}
		}

		#region AddItems

		private void PopulateMenuItems(AGBarMenu mainMenu, AGBarItem[] items)
		{
			// Menu items are built only when the model's bar item exists and is a BarSubItem. The
			// first argument to BuildMenuItems is null.
			var menu = FindBarItem(mainMenu) as BarSubItem;
			if (menu != null)
			{
				BuildMenuItems(null, items, menu, mainMenu);
			}
		}

		private void RebuildMenuLinks(AGBarMenu mainMenu)
		{
			var menu = FindBarItem(mainMenu) as BarSubItem;
			if (menu == null)
			{
				return;
			}
			// BeginUpdate and EndUpdate wrap the detach, so the menu applies all link removals as
			// one update.
			menu.BeginUpdate();
			DetachMenuItems(menu.LinksPersistInfo);
			menu.EndUpdate();
		}

		#endregion
	}
}
