/*
 * Handles the main window's menu and toolbar commands: opening dialogs, toggling the event log and
 * full-screen view, and saving the current window layout as a named desktop. The event log and
 * updater forms cancel their close and are kept for reuse, and the event log's visibility follows
 * compactViewCheckItem. Full-screen toggling shares AppBootstrap.FullScreenWindow and
 * SavedPanelText between its show and hide paths, so the active document caption carries over
 * between them. Desktop saving writes into AppBootstrap.Layouts and then refreshes the main form
 * state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.PartialExportScheme;
using ZennoDor.UI.SyncServer;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DryIoc;

namespace ZennoDor.UI;
using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;

public partial class MainForm : CustomMainForm, IProgressStatus
{
	/// <summary>
	/// A null control is ignored; otherwise each alert form the control currently lists is closed.
	/// </summary>
	private void CloseAlerts(AlertControl alertControl)
	{
		if (alertControl == null)
		{
			return;
		}
		foreach (AlertForm alertForm in alertControl.AlertFormList)
		{
			alertForm.Close();
		}
	}

	private void OnNetworkSettingClick(object sender, ItemClickEventArgs e)
	{
		ShowNetworkSetting();
	}

	public void ShowNetworkSetting()
	{
		using NetworkSettings networkSettings = new NetworkSettings();
		networkSettings.TranslateForm();
		networkSettings.ShowDialog(this);
	}

	internal void CheckEventLogItem()
	{
		if (!compactViewCheckItem.Checked)
		{
			compactViewCheckItem.Checked = true;
		}
	}

	private void ToggleEventLogVisibility(object sender, ItemClickEventArgs e)
	{
		if (compactViewCheckItem.Checked)
		{
			eventLogForm.Show(this);
		}
		else
		{
			eventLogForm.Hide();
		}
	}

	private void OnEventLogFormClosing(object sender, CancelEventArgs e)
	{
		// Cancelling the close keeps the form instance for later Show calls, and unchecking the
		// item keeps the menu in step with it.
		compactViewCheckItem.Checked = false;
		e.Cancel = true;
	}

	/// <summary>
	/// Saves the current layout under the entered caption: an existing layout with that caption is
	/// overwritten after confirmation, otherwise a new one is added. A cancelled dialog or a blank
	/// caption changes nothing.
	/// </summary>
	private void RenameDesktop(object sender, ItemClickEventArgs e)
	{
		StoreMultiCaption currentDesktopName = CurrentDesktopName;
		if (currentDesktopName == null)
		{
			return;
		}
		// The dialog edits a copy, so cancelling leaves CurrentDesktopName untouched.
		StoreMultiCaption model2 = new StoreMultiCaption(CurrentDesktopName);
		DesktopEditCaptionForm desktopEditCaptionForm = new DesktopEditCaptionForm(model2)
		{
			RightToLeft = RightToLeft
		};
		desktopEditCaptionForm.TranslateForm();
		if (desktopEditCaptionForm.ShowDialog(this) == DialogResult.Cancel)
		{
			return;
		}
		string individualCaption = model2.IndividualCaption;
		if (string.IsNullOrWhiteSpace(individualCaption))
		{
			return;
		}
		StoreExtensions.GetLayoutStrings(this, AppBootstrap.FullScreenWindow, out var layoutString, out var maximizeLayoutString, out var maximizeCaption);
		// Matching is exact and case-sensitive while the sort below ignores case, so "Work" and
		// "work" are kept as two layouts.
		Layout layout = Enumerable.FirstOrDefault(AppBootstrap.Layouts, (Layout item) => item.Caption == individualCaption);
		if (layout != null)
		{
			if (DevExpress.XtraEditors.XtraMessageBox.Show(ResaveDesktop, Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			layout.LayoutString = layoutString;
			layout.MaximizeLayoutString = maximizeLayoutString;
			layout.MaximizeActiveDocumentCaption = maximizeCaption;
			DesktopStore model = AppBootstrap.BuildDesktopStore();
			layout.Modules = model.Modules.CloneObject();
			layout.Settings = model.Settings.CloneObject();
		}
		else
		{
			Layout layout2 = new Layout(model2, layoutString, maximizeLayoutString, maximizeCaption);
			DesktopStore model = AppBootstrap.BuildDesktopStore();
			layout2.Modules = model.Modules.CloneObject();
			layout2.Settings = model.Settings.CloneObject();
			AppBootstrap.Layouts.Add(layout2);
			// Keeps the layout list in case-insensitive caption order after each insert.
			AppBootstrap.Layouts.Sort((Layout lhs, Layout rhs) => string.Compare(lhs.Caption, rhs.Caption, StringComparison.OrdinalIgnoreCase));
		}
		DesktopCaption = (CurrentDesktopName = model2);
		ZennoDor.Classes.GlobalSettings.LogInfo($"Creating desktop with name {model2}");
		AppBootstrap.RefreshMainFormState();
	}

	private void OnUpdaterFormClosing(object sender, CancelEventArgs e)
	{
		updaterForm.Hide();
		e.Cancel = true;
	}

	private void SetDropDownRowCount(object sender, CancelEventArgs e)
	{
		LookUpEdit lookUpEdit = (LookUpEdit)sender;
		int num = AppBootstrap.Layouts.Count;
		// Caps the drop-down at seven rows: with 3 layouts it shows 3 rows, with 12 it shows 7.
		lookUpEdit.Properties.DropDownRows = ((num <= 7) ? num : 7);
	}

	private void OnFullScreenClick(object sender, ItemClickEventArgs e)
	{
		ToggleFullScreen();
	}

	private void ToggleFullScreen()
	{
		bool visible = AppBootstrap.FullScreenWindow.Visible;
		if (!visible)
		{
			// Restores the caption saved when full screen was last hidden.
			AppBootstrap.FullScreenWindow.MaximizeActiveDocumentCaption = SavedPanelText;
			if (ClassicDesktopIsOn)
			{
				// The window is set to Normal before it is moved and then maximized, so it
				// maximizes on the screen at its new location.
				AppBootstrap.FullScreenWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
				Screen[] allScreens = Screen.AllScreens;
				Screen screen = Screen.FromRectangle(base.Bounds);
				bool otherScreen = false;
				// With two or more screens the window goes to another screen: if the main form is
				// on screen 0, screen 1 is used, otherwise screen 0. With one screen it stays on
				// the main form's screen.
				if (allScreens.Length > 1)
				{
					otherScreen = true;
					screen = ((allScreens[0].Bounds == screen.Bounds) ? allScreens[1] : allScreens[0]);
				}
				AppBootstrap.FullScreenWindow.Location = screen.Bounds.Location;
				AppBootstrap.FullScreenWindow.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				AppBootstrap.FullScreenWindow.SwitchMapControl(ClassicControlHost.mapControl, otherScreen);
			}
			else
			{
				AppBootstrap.FullScreenWindow.WindowState = System.Windows.Forms.FormWindowState.Normal;
				Screen screen3 = Screen.FromRectangle(base.Bounds);
				AppBootstrap.FullScreenWindow.Location = screen3.Bounds.Location;
				AppBootstrap.FullScreenWindow.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				// Gathers captions of loaded modules' available entries that are marked
				// ShowInFullScreen; Distinct drops repeats before they are passed on.
				List<InstalledModule> list = AppBootstrap.AppSettings.installedModules.Cast<InstalledModule>().ToList();
				List<ModuleCaption> list2 = new List<ModuleCaption>();
				foreach (InstalledModule item in list.Where(BarDelegates.Instance.IsModuleLoaded))
				{
					foreach (ModuleCaption item2 in item.CaptionItems.Where(BarDelegates.Instance.IsEntryAvailable))
					{
						if (item2.ModuleView.ShowInFullScreen)
						{
							list2.Add(item2);
						}
					}
				}
				// Visible fill-docked panels that are not tabbed documents are hidden here and
				// handed to the full-screen window with the captions.
				List<DockPanel> list3 = new List<DockPanel>();
				foreach (DockPanel item3 in dockManager.Panels.Where((DockPanel panel) => panel.Dock == DockingStyle.Fill))
				{
					if (item3.Visible && !item3.DockedAsTabbedDocument)
					{
						list3.Add(item3);
						item3.Visible = false;
					}
				}
				AppBootstrap.FullScreenWindow.ApplyModuleLayout(list2.Distinct().ToList(), list3);
			}
			AppBootstrap.FullScreenWindow.Visible = true;
		}
		else
		{
			// The active caption is stored on hide so the next show can restore it.
			SavedPanelText = AppBootstrap.FullScreenWindow.GetActiveDocumentCaption();
			AppBootstrap.FullScreenWindow.MaximizeActiveDocumentCaption = SavedPanelText;
			AppBootstrap.FullScreenWindow.Visible = false;
		}
	}

	private void OnFullScreenKeyDown(object sender, KeyEventArgs e)
	{
		// F11 toggles full screen, and marking the key handled stops further processing of it.
		if (e.KeyCode == Keys.F11)
		{
			ToggleFullScreen();
			e.Handled = true;
		}
	}

	private void OnMenuItemClick(object sender, ItemClickEventArgs e)
	{
		ShowUpdaterDialog(false);
	}

	private void OpenHelpPage(object sender, ItemClickEventArgs e)
	{
		// The "ru" locale selects the Russian help page and any other locale the default page;
		// shell execution lets the system open the address.
		string arg = ((ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale != "ru") ? "https://tech.ixvovex.eu/product/zennodor/index.html" : "https://tech.ixvovex.biz/product/zennodor_ru/index.html");
		Process.Start(new ProcessStartInfo
		{
			FileName = arg,
			UseShellExecute = true
		});
	}

	private void OnPartialExportClick(object sender, ItemClickEventArgs e)
	{
		PartialExportSchemeForm partialExportSchemeForm = new PartialExportSchemeForm();
		partialExportSchemeForm.TranslateForm();
		partialExportSchemeForm.Export += OnPartialExport;
		partialExportSchemeForm.ShowDialog();
	}

	private void RaiseItemClick(object sender, ItemClickEventArgs e)
	{
		// Forwards the click to itemClick subscribers, if there are any.
		ItemClickEventHandler itemClickEventHandler = itemClick;
		if (itemClickEventHandler == null)
		{
			return;
		}
		itemClickEventHandler(sender, e);
	}

	private void OnUploadSchemaClick(object sender, ItemClickEventArgs e)
	{
		UploadSchemaToWebForm uploadSchemaToWebForm = new UploadSchemaToWebForm();
		try
		{
			uploadSchemaToWebForm.TranslateForm();
			uploadSchemaToWebForm.ShowDialog(this);
		}
		finally
		{
			// The finally block disposes the form even if translation or the dialog throws.
			uploadSchemaToWebForm?.Dispose();
		}
	}

	private void OnResetLayoutClick(object sender, ItemClickEventArgs e)
	{
		ShowStartForm();
	}
}
