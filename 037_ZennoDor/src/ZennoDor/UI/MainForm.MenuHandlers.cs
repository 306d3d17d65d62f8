/*
 * Menu and toolbar handlers of the main window: they open editors and tool windows, check roles
 * before a device can be added, save, delete and recover schemes, and set which scheme menu items
 * are visible and enabled. Generic bar items carry a command object in their Tag, and the matching
 * handler passes the click, check change or popup to it. Shared state links the handlers:
 * isRecentListLoaded holds the menu mode between load and RestoreFullMenus, isMenuDirty decides
 * whether OnMenuRefresh rebuilds menus, and RecentlyUsedSchemes keeps the most recent scheme
 * first.
 */
using ZennoDor.Classes;
using ZennoDor.Forms;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeRecovery;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Reflection;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using System.Linq;
using System.Collections.Generic;
using ZennoDor.UI.Forms;
using ZennoDor.Properties;

namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		private void OnNewSchemeClick(object sender, ItemClickEventArgs e)
		{
			OpenElementEditor(this, ElementType.Scheme, AppBootstrap.Settings.GetCurrentGroupGuid(), null);
		}

		private void OnAddElementClick(object sender, ItemClickEventArgs e)
		{
			OpenElementEditor(this, ElementType.Element, default(Guid), null);
		}
		private void OnToggleConnectionClick(object sender, ItemClickEventArgs e)
		{
			if (AppBootstrap.ConstructorWindow == null)
			{
				OpenConstructor();
			}
			else
			{
				CloseConstructor();
			}
		}

		private void OnAddDeviceClick(object sender, ItemClickEventArgs e)
		{
			if (CheckAdminPermissions() == false)
			{
				return;
			}

			OpenElementEditor(this, ElementType.Device, default(Guid), null);
		}

		/// <summary>
		/// Returns true to allow the request. With no roles, it allows only when no module,
		/// auto-added ones included, sets SecurityLevels on itself or on its ModuleInfo. Otherwise
		/// it shows the waiting-for-login message and refuses.
		/// </summary>
		private bool CheckAdminPermissions()
		{
			var roles = AppBootstrap.Settings.getRoles();
			if (roles.Any() == false)
			{
				if (AppBootstrap.Settings.GetModulesIncludesAutoAdded().Any(x =>
				x.SecurityLevels != null || x.ModuleInfo.SecurityLevels != null) == false)
				{
					return true;
				}

				XtraMessageBox.Show(
					GlobalSettings.CommonFields.str_WaitingForLogin,
					Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// A single role entry whose Roles has no allowed item blocks the request, even if
			// other entries allow it. An entry with an empty Roles collection also blocks it.
			if (roles.Any(r => r.Value.Roles.Any(x => x.IsAllowed == true) == false) == true)
			{
				/* если пользователь вошел в сервер, и этот сервер не дает права на
				* вызов окон, то для локальных окон операция запрещается
				*/
				XtraMessageBox.Show(
						GlobalSettings.CommonFields.str_NotAllowedAdminRequest,
						Information, MessageBoxButtons.OK, MessageBoxIcon.Error);

				return false;
			}

			return true;
		}

		private void OnTranslateClick(object sender, ItemClickEventArgs e)
		{
			ToggleTranslatorForm();
		}

		internal void ToggleTranslatorForm()
		{
			if (AppBootstrap.TranslatorWindow != null)
			{
				ItemTranslator.Checked = true;
				AppBootstrap.TranslatorWindow.Close();
			}
			else
			{
				ItemTranslator.Checked = false;
				// The new window takes the main form's current RightToLeft and is translated
				// before it is shown, with this form as its owner.
				AppBootstrap.TranslatorWindow = new TranslatorForm() { RightToLeft = RightToLeft };
				TranslateExtendersUi.TranslateForm(AppBootstrap.TranslatorWindow);
				AppBootstrap.TranslatorWindow.Show(this);
			}
		}

		private void OnMainFormLoad(object sender, EventArgs e)
		{
			// Saves the bar manager's full-menu setting and switches to short menus;
			// RestoreFullMenus writes the saved value back.
			isRecentListLoaded = barManager.ShowFullMenus;
			barManager.ShowFullMenus = false;

			// Recovery and scheme info are usable only when the current scheme passes
			// IsSchemeCompatible.
			bool compatible = IsSchemeCompatible(AppBootstrap.Settings.CurrentScheme);
			ItemRecovery.Enabled = compatible;
			ItemSchemeInfo.Enabled = compatible;
		}

		private static bool IsSchemeCompatible(AGScheme scheme)
		{
			bool result = false;
			// The loop runs at most once and serves as a block that can be left early. A null
			// scheme, a scheme missing from storage or a CreatedByVersion that does not parse all
			// return false.
			while (scheme != null)
			{
				if (AppBootstrap.SchemeStorage.Exists(scheme.GUID) == false)
				{
					break;
				}

				if (Version.TryParse(scheme.CreatedByVersion, out var version) == false)
				{
					break;
				}

				// The whole version is compared: major, minor, build and revision numbers in turn.
				result = version <= Assembly.GetExecutingAssembly().GetName().Version;
				break;
			}

			return result;
		}

		private void RestoreFullMenus(object sender, EventArgs e)
		{
			barManager.ShowFullMenus = isRecentListLoaded;
		}

		private void UpdateBarVisibility(object sender, EventArgs e)
		{
			// When ItemSaveScheme is checked, the scheme editing items are hidden; otherwise they
			// are always shown.
			BarItemVisibility visibility = ItemSaveScheme.Checked == true ? BarItemVisibility.Never : BarItemVisibility.Always;

			ItemSchemeEditor.Visibility = visibility;
			ItemRevertScheme.Visibility = visibility;
			ItemSaveAs.Visibility = visibility;
			ItemDeleteScheme.Visibility = visibility;

			// A modified scheme can still be reverted, but it cannot be saved, edited, saved under
			// a new name or deleted until then.
			if (AppBootstrap.Settings.CurrentScheme.WasModified == true)
			{
				ItemSaveScheme.Enabled = false;

				ItemSchemeEditor.Enabled = false;
				ItemSchemeEditor.Hint = GlobalSettings.CommonFields.str_SchemeIsModified;
				ItemRevertScheme.Enabled = true;
				ItemSaveAs.Enabled = false;
				ItemDeleteScheme.Enabled = false;
			}
			else
			{
				ItemSaveScheme.Enabled = true;

				ItemSchemeEditor.Enabled = true;
				ItemSchemeEditor.Hint = string.Empty;
				ItemRevertScheme.Enabled = true;
				ItemSaveAs.Enabled = true;
				// Delete needs at least two layouts, so with one layout the last one cannot be
				// removed.
				ItemDeleteScheme.Enabled = AppBootstrap.Layouts.Count > 1;
			}
			ItemSchemeExtra.Visibility = visibility;
			ItemSchemeTree.Visibility = visibility;
			ItemSchemeProperties.Visibility = visibility;
			ItemSchemeLog.Visibility = visibility;
		}

		private void OnMenuRefresh(object sender, EventArgs e)
		{
			if (isMenuDirty == true)
			{
				RebuildSchemeMenus();
			}
		}

		private void ToggleDockPanelVisibility(object sender, ItemClickEventArgs e)
		{
			// The Tag is cast directly, so any item without a ModuleCaption throws
			// InvalidCastException.
			ModuleCaption caption = (ModuleCaption)e.Item.Tag;
			if (caption.CaptionControl is DockPanel panel)
			{
				DockVisibility dockVisibility = GetEffectiveVisibility(panel);
				if (dockVisibility == DockVisibility.Visible)
				{
					panel.Visible = false;
				}
				else if (dockVisibility == DockVisibility.Hidden)
				{
					// Showing a hidden panel also shows every parent panel, since a panel inside a
					// hidden container would stay out of view. States other than Visible and
					// Hidden are left unchanged.
					panel.Visible = true;
					while (panel.ParentPanel != null)
					{
						panel = panel.ParentPanel;
						panel.Visible = true;
					}
				}
			}
			else
			{
				caption.ContentControl.BringToFront();

				if (caption.CaptionControl is PanelControl editor)
				{
					firePanelVisibleChanged(editor);
				}
			}
		}

		private async void RecoverSchemeAsync(object sender, ItemClickEventArgs e)
		{
			var progress = new SchemeRecoveryProgressForm(e)
			{
				RightToLeft = RightToLeft
			};
			TranslateExtendersUi.TranslateForm(progress);
			var result = await progress.RunTask();
			// Recovered needs no further action. Any other value throws, and because this handler
			// is async void the exception is raised on the UI thread's context.
			switch (result)
			{
				case SchemeRecoveryProgressForm.SchemeRecoveryResult.Recovered:
					break;
				case SchemeRecoveryProgressForm.SchemeRecoveryResult.Error:
					XtraMessageBox.Show(StringResources.Scheme_InvalidSchemeForFileSystemPath, GlobalSettings.ApplicationInfo.ApplicationProductName);
					break;
				case SchemeRecoveryProgressForm.SchemeRecoveryResult.Recovering:
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		internal override void AddSchemeToRecentlyUsedSchemes(Guid newGuid)
		{
			List<Guid> listIndices = new List<Guid>(5);
			// Index 0 means the scheme is already first, so the list is left as it is.
			int sublistIndex = RecentlyUsedSchemes.IndexOf(newGuid);
			if (sublistIndex == 0)
			{
				return;
			}
			if (sublistIndex != -1)
			{
				// Moves the found entry to the front and keeps recentListLimit entries. Example: A
				// B C D E with limit 5, adding D (index 3): D, then A B C, then Skip(4).Take(1)
				// gives E, so D A B C E.
				listIndices.Add(RecentlyUsedSchemes[sublistIndex]);
				listIndices.AddRange(RecentlyUsedSchemes.Take(sublistIndex));
				int lastSmall = sublistIndex + 1;
				int length = recentListLimit - lastSmall;
				listIndices.AddRange(RecentlyUsedSchemes.Skip(lastSmall).Take(length));
			}
			else
			{
				// A new scheme goes first, followed by the first four existing entries, so this
				// branch yields at most five.
				listIndices.Add(newGuid);
				listIndices.AddRange(RecentlyUsedSchemes.Take(4));
			}
			RecentlyUsedSchemes.Clear();
			RecentlyUsedSchemes.AddRange(listIndices);
		}

		private void OnSaveSchemeClick(object sender, ItemClickEventArgs e)
		{
			AppBootstrap.Settings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;

			// The Tag must hold a SchemeSaveMode. If the save throws, the status text remains the
			// saving message.
			AppBootstrap.SaveScheme(AppBootstrap.Settings, (SchemeSaveMode)e.Item.Tag);
			AppBootstrap.Settings.progressBar.Max = 0;

			AppBootstrap.Settings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
		}

		private void OnDeleteSchemeClick(object sender, ItemClickEventArgs e)
		{
			if (XtraMessageBox.Show(GlobalSettings.CommonFields.str_DeleteSchemeQuestion, AppBootstrap.Settings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel) ==
				DialogResult.OK)
			{
				// Deletion happens only after the user confirms with OK.
				AppBootstrap.DeleteScheme(AppBootstrap.Settings.CurrentScheme);
			}
		}

		private void OnAddLanguageClick(object sender, ItemClickEventArgs e)
		{
			var form = new AddLanguageForm()
			{
				RightToLeft = RightToLeft
			};
			TranslateExtendersUi.TranslateForm(form);
			form.ShowDialog(this);
		}

		private void OnToggleRightToLeftClick(object sender, ItemClickEventArgs e)
		{
			// Any value other than Yes, Inherit included, switches to Yes.
			RightToLeft = (RightToLeft == RightToLeft.Yes) ? RightToLeft.No : RightToLeft.Yes;
		}

		private void OnBarButtonItemClick(object sender, ItemClickEventArgs e)
		{
			// Items whose Tag is not the expected command type are ignored; the same holds in the
			// two handlers below.
			if (e.Item.Tag is AGBarButton cmd)
			{
				cmd.OnItemClick();
			}
		}

		private void OnBarCheckItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag is AGBarCheck cmd)
			{
				cmd.OnCheckedChanged();
			}
		}

		private void OnBarMenuPopup(object sender, EventArgs e)
		{
			// The sender is cast to BarItem without a check, so this handler fits only bar item
			// events.
			if (((BarItem)sender).Tag is AGBarMenu cmd)
			{
				cmd.OnPopup();
			}
		}
	}
}
