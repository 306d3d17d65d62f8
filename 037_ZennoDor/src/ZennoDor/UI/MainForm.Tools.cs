/*
 * Handles the main window's menu and toolbar actions. It opens dialogs for server sync, scheme
 * management, user rights, network settings, remote support and about, closes alert popups, and
 * builds the window captions. It also records and restores which classic panels are checked, shows
 * or hides the event log window, and saves the current desktop layout under a caption. The classic
 * save and restore methods both walk the classic menu links only up to the first group separator,
 * so they depend on the same menu order. Saving a desktop captures the live layout, then either
 * overwrites a layout with the same caption or adds a new one and re-sorts, before applying the
 * changes.
 */
using ZennoDor.Classes;
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ZennoDor.Core;
using ZennoDor.CDLL.KeyDevice;
using ZennoDor.UI.Modules.Network;
using ZennoDor.AboutProgram;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.UI.SyncServer;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.RemoteSupport;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using GarraTix;
using DevExpress.XtraSplashScreen;
using ZennoDor.UI.Connection;
using ZennoDor.UI.Modules.CustomControls;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.StartWindow;
using ZennoDor.UI.Classes;
using ZennoDor.UI.SchemeRecovery;
using DevExpress.XtraEditors;
using NLog.Fluent;
using ZennoDor.UI.EventLog;
using System.Security.Principal;
using DryIoc;
using DevExpress.XtraBars.Alerter;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.UI.HelperTools.KeyDeviceHelper.ViewModel;
using ZennoDor.Extenders;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region BarSystem

        private void OnSyncServerClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The sync dialog is modal and owned by the main form, and the using block disposes it
            // once it closes.
            using (var syncForm = new SyncWithServer())
            {
                syncForm.TranslateForm();
                syncForm.ShowDialog(this);
            }
        }

        private void OnSchemesManagerClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var schemesForm = new SchemesManagerForm())
            {
                schemesForm.TranslateForm();
                schemesForm.ShowDialog(this);
            }
        }
        private void OnSchemeUserRightsClick(object sender, ItemClickEventArgs e)
        {
            var schemeUserrightsManagerForm = new SchemeUserRightsManagerForm();
            schemeUserrightsManagerForm.TranslateForm();
            // Show(this) opens the form modeless and owned by the main window, so the user can
            // keep working while it is open; nothing here disposes it.
            schemeUserrightsManagerForm.Show(this);
        }
        internal override void ShowPopup(string id, string text, PopupType type = PopupType.Info, object tag = null)
        {
            // Turns the popup type into an image with GetImageBy and passes it to the image-based
            // overload.
            ShowPopup(id, text, GetImageBy(type), tag);
        }
        #endregion
        #region Status bar
        private void CloseAlertsForTag(object parameter)
        {
            // A null tag closes nothing, so untagged alerts can't be closed by passing null.
            if (parameter == null)
                return;
            if (InvokeRequired)
            {
                // Alert forms belong to the UI thread, so a call from another thread is re-run
                // there through Invoke, which blocks until done; the return stops the body from
                // running a second time on the calling thread.
                Invoke(new Action(() => CloseAlertsForTag(parameter)));
                return;
            }
            foreach (AlertForm control in css.AlertFormList)
            {
                // Alerts shown without a tag are skipped here, before Equals is called on the tag,
                // so they stay open; matching uses Equals, not reference identity.
                if (control.AlertInfo.Tag != null)
                    if (control.AlertInfo.Tag.Equals(parameter))
                        control.Close();
            }
        }
        
        internal override void UpdateCaptions(AGScheme scheme)
        {
            // With no scheme loaded the title stays "<localized app name> - <company>" and the
            // full-screen window shows only its own caption string.
            string mainCaption = AppBootstrap.Settings.GetLocalizedApplicationName() + " - " + AppBootstrap.CompanyName;

            string dockCaption = GlobalSettings.CommonFields.str_FullScreen;
            if (scheme is not null)
            {

                var lastRev = DryIoc.Resolver.Resolve<ISchemeItemsStorage>(GlobalSettings.Container).GetSchemeLastRevision(scheme.GUID);
                // The revision suffix appears only for a positive revision: a last revision of 7
                // gives " <revision label> 7", and 0 or less gives nothing.
                string revisionCaption = lastRev > 0 ? " " + str_Revision + " " + lastRev.ToString() : "";
                // A Modified value of DateTime.MinValue means the scheme has no sync time, so only
                // its caption is prefixed; otherwise the title reads "<caption> ( sync <local
                // time><revision suffix> ) - <app title>".
                if (scheme.Modified == DateTime.MinValue)
                    mainCaption = scheme._Caption + " - " + mainCaption;
                else
                {
                    //Synched scheme
                    mainCaption = scheme._Caption + " ( sync " + scheme.Modified.ToLocalTime().ToString("dd.MM.yyyyT HH:mm:ss") + revisionCaption + " )" + " - " + mainCaption;
                }
                dockCaption = scheme._Caption + " - " + dockCaption;
            }
            Text = mainCaption;
            // The full-screen window gets its own caption: the scheme caption followed by the
            // full-screen label.
            AppBootstrap.FullScreenWindow.Text = dockCaption;
        }

        internal override bool FullScreen
        {
            get => AppBootstrap.FullScreenWindow.Visible;
            set
            {
                // The toggle runs only when the requested state differs from the window's
                // visibility, so setting the current value again does nothing.
                if (AppBootstrap.FullScreenWindow.Visible != value)
                    ToggleFullScreen();
            }
        }
        #endregion

        #region Classic

        internal override void saveClassicControl()
        {
            base.saveClassicControl();

            List<ClassicPanelStore> panels = new();
            // Only links before the first separator are classic panel entries; the loop stops at
            // the first BeginGroup item.
            foreach (LinkPersistInfo item in classicMenuItem.LinksPersistInfo)
            {
                if (item.BeginGroup)
                    break;
                if (item.Item is BarCheckItem barCheckItem && barCheckItem.Checked)
                {
                    // Every checked item in this range must carry a ModuleCaption tag, or the cast
                    // throws.
                    var element = (ModuleCaption)item.Item.Tag;
                    panels.Add(new()
                    {
                        moduleName = element.OwnerModule.Name,
                        index = element.DisplayOrder,
                    });
                }
            }
            // An empty selection is stored as null rather than as an empty array, so
            // restoreClassicMenu skips the loop entirely.
            ClassicState.topPanels = panels.Any() ? panels.ToArray() : null;
        }

        internal override void restoreClassicMenu()
        {
            if (ClassicState.topPanels is not null)
            {
                foreach (LinkPersistInfo item in classicMenuItem.LinksPersistInfo)
                {
                    if (item.BeginGroup)
                        break;
                    // Items that are already checked are skipped, because clicking them would
                    // uncheck them.
                    if (item.Item is not BarCheckItem barCheckItem || barCheckItem.Checked) continue;
                    var element = (ModuleCaption)item.Item.Tag;
                    // A panel is matched by both module name and display order, and PerformClick
                    // runs the item's normal click handling, as a user click would.
                    if (ClassicState.topPanels.Any(x => x.moduleName == element.OwnerModule.Name && x.index == element.DisplayOrder)) item.Item.PerformClick();
                }
            }
        }
        #endregion
        private void OnPlaceholderEvent(object sender, EventArgs e)
        {
        }

        private void UpdateSizeCaption() => SetSizeCaption(this.Width, this.Height);
        private void SetSizeCaption(int width, int height)
        {
            // The backup submenu caption shows the size as width x height, for example 1280x720.
            backupSubMenu.Caption = width.ToString() + "x" + height.ToString();
        }

        private void OnRemoteSupportClick(object sender, ItemClickEventArgs e)
        {
            var remoteSupportPanel = new RemoteSupportPanel(GlobalSettings.shellFolder, AppBootstrap.SchemeStorage);
            remoteSupportPanel.TranslateForm();
            // ILocale is resolved inside the container's current scope, and its Locale picks the
            // panel's logo.
            remoteSupportPanel.SetLogo(DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)).Locale);
            remoteSupportPanel.ShowDialog(this);
        }

        private void CopyStatusToClipboard(object sender, ItemClickEventArgs e)
        {
            // Copies the status bar text to the clipboard as plain text.
            Clipboard.SetText(StatusTextItem.Caption, TextDataFormat.Text);
        }

        private void OnAboutClick(object sender, ItemClickEventArgs e)
        {
            using (var form = new About())
                form.ShowDialog(this);
        }

        private void CloseAllAlerts()
        {
            CloseAlerts(css);
            // Closes every alert form of css and then resets alert state with ResetAlerts.
            ResetAlerts();
        }
        private void CloseAlerts(DevExpress.XtraBars.Alerter.AlertControl alertControl)
        {

            if (alertControl != null)
            {
                foreach (AlertForm control in alertControl.AlertFormList)
                {
                    control.Close();
                }
            }
        }
        private void OnNetworkSettingsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowNetworkSetting();
        }

        private void OnPlaceholderClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        public void ShowNetworkSetting()
        {
            using (var form = new NetworkSettings())
            {
                form.TranslateForm();
                form.ShowDialog(this);
            }
        }
        internal void EnsureEventLogChecked()
        {
            // Only sets the check when it is clear, so a call while already checked does nothing.
            if (!compactViewCheckItem.Checked)
                compactViewCheckItem.Checked = true;
        }

        private void ToggleEventLog(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // By the time the click handler runs, the check item already holds its new state, and
            // that state decides whether the log window is shown or hidden.
            if (compactViewCheckItem.Checked)
            {
                eventLogForm.Show(this);
            }
            else
            {
                eventLogForm.Hide();

            }
        }

        private void OnEventLogClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled so the form object stays alive for ToggleEventLog to show
            // again; the menu check is cleared to match the user's close request.
            this.compactViewCheckItem.Checked = false;
            e.Cancel = true;

        }

        #region EditDesktopCaption
        private void EditDesktopCaption(object sender, ItemClickEventArgs e)
        {
            // Nothing happens if no desktop is active, if the dialog is cancelled or if the
            // entered caption is blank or whitespace.
            if (CurrentDesktopName is null) return;
            var desktopCaption = new StoreMultiCaption(CurrentDesktopName);
            var editForm = new DesktopEditCaptionForm(desktopCaption) { RightToLeft = RightToLeft };
            editForm.TranslateForm();
            if (editForm.ShowDialog(this) == DialogResult.Cancel) return;
            string caption = desktopCaption.IndividualCaption;
            if (string.IsNullOrWhiteSpace(caption)) return;

            string layout, maximizeLayout, maximizeActiveDocumentCaption;
            // The layout is captured after the dialog closes, so it records the window state at
            // save time.
            ModuleStoreExtensions.GetLayout(this, AppBootstrap.FullScreenWindow, out layout, out maximizeLayout, out maximizeActiveDocumentCaption);

            {
                // An exact caption match decides between overwriting an existing desktop and
                // adding a new one.
                var selectedLayout = AppBootstrap.Layouts.FirstOrDefault(l => l.Caption == caption);
                if (selectedLayout is not null)
                {
                    // Overwriting needs the user's confirmation; Cancel leaves every saved layout
                    // unchanged and skips ApplySchemeChanges.
                    if (XtraMessageBox.Show(ResaveDesktop, Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
                    //Overwrite 
                    selectedLayout.LayoutString = layout;
                    selectedLayout.MaximizeLayoutString = maximizeLayout;
                    selectedLayout.MaximizeActiveDocumentCaption = maximizeActiveDocumentCaption;
                    // Modules and settings are read from a newly created desktop store and kept as
                    // CloneObject results.
                    var store = AppBootstrap.CreateDesktopStore();
                    selectedLayout.Modules = store.Modules.CloneObject();
                    selectedLayout.Settings = store.Settings.CloneObject();
                }
                else
                {
                    var record = new Layout(desktopCaption, layout, maximizeLayout, maximizeActiveDocumentCaption);
                    var store = AppBootstrap.CreateDesktopStore();
                    record.Modules = store.Modules.CloneObject();
                    record.Settings = store.Settings.CloneObject();
                    AppBootstrap.Layouts.Add(record);
                    // After an add, the list is re-sorted by caption using current-culture
                    // comparison, so desktops stay alphabetical.
                    AppBootstrap.Layouts.Sort((x, y) => string.Compare(x.Caption, y.Caption, StringComparison.CurrentCulture));
                }
                CurrentDesktopName = desktopCaption;
                // The edited caption object becomes both the current desktop name and the caption
                // store.
                CaptionStore = desktopCaption;

                GlobalSettings.LogInfo($"Uset Asked save desktoip {desktopCaption}");


            }
            // Runs only when a layout was overwritten or added, because every earlier exit returns
            // before reaching it.
            AppBootstrap.ApplySchemeChanges();
        }
        #endregion
    }
}
