/*
 * Connects this form's status bar and menus to application state. The progress interface setter is
 * moved onto the UI thread before it writes the file-status item, and ApplyProgress sends one
 * value to the status bar, the splash screen and the taskbar. The scheme submenu is rebuilt from
 * the included schemes in settings, sorted, and its links are marked from the recently used set.
 * FilterSchemeItems changes only visibility and recently-used flags on existing items. Panel check
 * items are added to the classic menu above an anchor link, and ClearRecentSchemesMenu removes
 * them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes.GlobalSettings;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		#region IProgressStatus interface
		int IProgressStatus.CachePosition
		{
			set
			{
				// The value is copied to a local so the lambda captures it. When called off the UI
				// thread, the setter runs again on the UI thread through BeginInvoke and returns
				// at once without waiting.
				var taskResult = value;
				if (InvokeRequired)
				{
					BeginInvoke(new Action(() => { ((IProgressStatus) this).CachePosition = taskResult; }));
					return;
				}
				SetFileStatusNumber(taskResult);
			}
		}

		private void ApplyProgress(int value)
		{
			progressEditItem.EditValue = value;
			// The splash screen gets the same value while it exists.
			if (AppBootstrap.SplashScreen != null) AppBootstrap.SplashScreen.Progress = value;
			if (!isTaskbarSupported)
				return;
			// The taskbar is updated only when it is supported and the status-bar progress item is
			// shown, with the bar editor's Maximum as the full scale.
			if (progressEditItem.Visibility == DevExpress.XtraBars.BarItemVisibility.Never) return;
			Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance.SetProgressValue(value, progressBarEditor.Maximum);
		}

		private void SetSchemePath(string value)
		{
			// Refresh repaints the item after the stored field changes.
			lastDesktopName = value;
			licenseEditItem.Refresh();
		}

		private void SetSchemePathHint(string value)
		{
			licenseEditItem.Hint = value;
		}

		private void SetSchemePathVisible(bool show)
		{
			licenseEditItem.Visibility = show ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
		}

		private void SetSchemePathValue(int value)
		{
			licenseEditItem.EditValue = value;
		}

		private void IgnoreCount(int value)
		{
		}

		private void SetFileStatusValue(int value)
		{
			fileStatusItem.EditValue = value;
		}

		private void SetFileStatus(string value)
		{
			fileStatus = value;
			fileStatusItem.Refresh();
		}

		private void SetFileStatusHint(string value)
		{
			fileStatusItem.Hint = value;
		}

		private void SetFileStatusVisible(bool show)
		{
			fileStatusItem.Visibility = show ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
		}

		private void SetFileStatusNumber(int value)
		{
			fileStatusItem.EditValue = value;
		}
		#endregion

		internal void RebuildSchemeMenus()
		{
			// The menu is marked clean only after it has been repopulated.
			cwx();
			PopulateSchemesMenu();
			isMenuDirty = false;
		}

		private void RemoveSchemeItems()
		{
			// A null list means no items were created, so there is nothing to detach.
			if (barItemList == null)
				return;
			foreach (BarItem item in barItemList)
			{
				item.ItemClick -= RecoverSchemeAsync;
				barManager.Items.Remove(item);
			}
		}

		private void FilterSchemeItems(string filter)
		{
			try
			{
				// EndUpdate in the finally block runs on every exit, including the early return
				// after restoring an empty filter.
				barManager.BeginUpdate();
				if (string.IsNullOrEmpty(filter))
				{
					foreach (BarItem item in barItemList)
					{
						AGScheme scheme = (AGScheme)item.Tag;
						// If the recent set is empty, every link counts as recently used.
						// Otherwise only links whose scheme GUID is in the set do.
						item.Links[0].MostRecentlyUsed = !RecentlyUsedSchemes.Any() || RecentlyUsedSchemes.Contains(scheme.GUID);
						item.Visibility = BarItemVisibility.Always;
					}
					return;
				}
				foreach (BarItem item in barItemList)
				{
					// Every item is flagged as recently used, so visibility depends only on a
					// case-insensitive match on the caption.
					item.Links[0].MostRecentlyUsed = true;
					item.Visibility = item.Caption.Contains(filter, StringComparison.CurrentCultureIgnoreCase) ? BarItemVisibility.Always : BarItemVisibility.Never;
				}
			}
			finally
			{
				barManager.EndUpdate();
			}
		}

		private void ClearButtonEditValue(object sender, ButtonPressedEventArgs e)
		{
			((ButtonEdit)sender).EditValue = null;
		}

		private void PopulateSchemesMenu()
		{
			// A hidden submenu is left as it is.
			if (recentSubMenu.Visibility == BarItemVisibility.Never)
				return;
			// Sorting a copy leaves the order of the settings list unchanged.
			List<AGScheme> schemes = new List<AGScheme>(AppBootstrap.Settings.includedSchemes);
			schemes.Sort(new AGSchemeComparer());
			// Index 0 is read again on each pass, so the loop relies on removing the item from
			// barManager.Items also dropping its link.
			while (recentSubMenu.LinksPersistInfo.Count > 0)
			{
				recentSubMenu.LinksPersistInfo[0].Item.ItemClick -= RecoverSchemeAsync;
				barManager.Items.Remove(recentSubMenu.LinksPersistInfo[0].Item);
			}
			// CreateSchemeItem returns null for schemes missing from storage, and WhereNotNull is
			// applied to those results before the items are added.
			BarItem[] items = schemes.Select(CreateSchemeItem).WhereNotNull().ToArray(schemes.Count);
			recentSubMenu.AddItems(items);
			// With no recent set, the links keep their default recently-used state.
			if (!RecentlyUsedSchemes.Any())
				return;
			foreach (BarItemLink link in recentSubMenu.ItemLinks)
			{
				AGScheme scheme = (AGScheme)link.Item.Tag;
				link.MostRecentlyUsed = RecentlyUsedSchemes.Contains(scheme.GUID);
			}
		}

		private BarItem CreateSchemeItem(AGScheme scheme)
		{
			// Schemes listed in settings but absent from storage get no menu item.
			if (!AppBootstrap.SchemeStorage.Exists(scheme.GUID))
				return null;
			BarButtonItem item = new BarButtonItem(barManager, ((MultiCaption)scheme).Caption)
			{
				Hint = string.Format(ResourceStrings.Decrypt("", 61668), CommonFields.str_File, scheme.GUID, BuildSchemeInfo(scheme, CommonFields.str_FileCreated, CommonFields.str_FileModified)),
				Tag = scheme
			};
			item.GroupIndex = 1;
			item.ItemClick += HandleSchemeItemClick;
			return item;
		}

		private void HandleSchemeItemClick(object sender, ItemClickEventArgs e)
		{
			BarButtonItem item = e.Item as BarButtonItem;
			if (item == null)
				return;
			AGScheme agScheme = (AGScheme)item.Tag;
			// The default button is No, so only an explicit Yes deletes the scheme. The menus are
			// then rebuilt so the deleted scheme's item disappears.
			if (DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(str_RemoveSchemeQuestion, agScheme._Caption), AppBootstrap.Settings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				return;
			}
			AppBootstrap.DeleteScheme(agScheme);
			RebuildSchemeMenus();
		}

		/// <summary>
		/// Creates a BarItem for the main menu
		/// </summary>
		internal Component CreatePanelMenuItem(ModuleCaption module, int GroupIndex = 0)
		{
			BarCheckItem barCheckItem = new BarCheckItem(barManager);
			Keys keys = module.ContentControl.ShowHideShortcutKeys;
			// A non-null ClassicControlHost selects classic mode: radio items with a group index
			// instead of items tied to dock panels.
			bool isClassic = ClassicControlHost != null;
			DockPanel dockPanel = null;
			barCheckItem.CloseSubMenuOnClick = false;
			barCheckItem.PaintStyle = BarItemPaintStyle.Caption;
			if (!isClassic)
			{
				dockPanel = module.CaptionControl as DockPanel;
				barCheckItem.Caption = dockPanel.Text;
				// The dock panel's Tag keeps its owner module and this check item, linking the
				// panel back to its menu entry.
				dockPanel.Tag = new Tuple<InstalledModule, object>(module.OwnerModule, barCheckItem);
			}
			else
			{
				barCheckItem.Caption = AppBootstrap.ConstructorWindow != null ? module.Caption + ResourceStrings.Decrypt("", 57998) + module.OwnerModule.Name : module.Caption;
				barCheckItem.GroupIndex = GroupIndex;
			}
			barCheckItem.Tag = module;
			if (keys != 0)
			{
				bool flag = false;
				// The shortcut is assigned only if no existing bar item already uses the same key,
				// so a duplicate key leaves the new item without one.
				foreach (object barItem in (IEnumerable)barManager.Items)
				{
					if (((BarItem)barItem).ItemShortcut.Key == keys)
					{
						flag = true;
						break;
					}
				}

				if (!flag)
				{
					barCheckItem.ItemShortcut = new BarShortcut(keys);
				}
			}

			barCheckItem.ItemClick += ToggleDockPanelVisibility;
			if (!isClassic)
			{
				setPanelMenuItemCheckState(dockPanel);
				firePanelVisibleChanged(dockPanel);
			}
			else
			{
				barCheckItem.CheckStyle = BarCheckStyles.Radio;
				// In classic mode, the item starts checked only when its content control is the
				// first child of its caption control, at index 0.
				barCheckItem.Checked = module.CaptionControl.Controls.GetChildIndex(module.ContentControl) == 0;
			}
			// The item goes in before the anchor's first link.
			classicMenuItem.InsertItem(anchorMenuItem.Links[0], barCheckItem);
			return barCheckItem;
		}

		private DevExpress.XtraBars.Docking.DockVisibility GetEffectiveVisibility(DockPanel dockPanel)
		{
			DockVisibility visibility = dockPanel.Visibility;
			// The loop walks up the parent chain while panels are Visible. For a visible panel
			// whose parent is hidden, it returns the parent's state. A fully visible chain returns
			// Visible.
			while (visibility == DockVisibility.Visible)
			{
				if (dockPanel.ParentPanel != null)
				{
					dockPanel = dockPanel.ParentPanel;
					visibility = dockPanel.Visibility;
					continue;
				}

				break;
			}

			return visibility;
		}

		internal void ClearRecentSchemesMenu()
		{
			while (classicMenuItem.LinksPersistInfo.Count > 0)
			{
				// Removal stops at the first link that begins a group, so the links from there on
				// stay.
				if (classicMenuItem.LinksPersistInfo[0].BeginGroup)
				{
					break;
				}
				classicMenuItem.LinksPersistInfo[0].Item.ItemClick -= ToggleDockPanelVisibility;
				classicMenuItem.LinksPersistInfo[0].Item.Tag = null;
				barManager.Items.Remove(classicMenuItem.LinksPersistInfo[0].Item);
			}
		}
	}
}
