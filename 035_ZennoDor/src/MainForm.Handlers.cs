/*
 * Handles the main window's menu, bar and key events: alerts, settings dialogs, scheme export and
 * import, the fullscreen window, desktop caption editing and interface locking. Alerts come in
 * through autoShowMessage, which moves the call onto the UI thread. onConfigAlert adds OK and
 * Cancel buttons to an alert form. onAlertConfirm then closes that form and passes the user's
 * choice to the Action<bool> stored in the alert's Info.Tag. Scheme import and desktop editing
 * store the current tabbedView and dockManager layouts as byte arrays in pdh's layouts and then
 * call pdh.UpdateScheme. lockInterface and unlockInterface are meant to be called as a pair around
 * long operations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor
{
    public partial class MainForm : CustomMainForm, GarraTix.IProgressStatus
    {
        /// <summary>
        /// Runs when an alert form loads and adds two buttons to it. Both buttons route to
        /// onAlertConfirm, and only their DialogResult tells them apart. Layout example: on a
        /// 300-pixel-wide alert the pair needs 75 + 10 + 75 = 160 pixels, leaving 140. OK is placed
        /// at left 70 and Cancel at 70 + 75 + 10 = 155.
        /// </summary>
        void onConfigAlert(object sender, DevExpress.XtraBars.Alerter.AlertFormLoadEventArgs e)
        {
            var buttonOk = new SimpleButton
            {
                Text = "модули сконфигурированы они будут перезагружены, подтвердіть перезагрузку",
                Visible = true,
                Width = 75,
                DialogResult = System.Windows.Forms.DialogResult.OK,
            };
            var buttonNo = new SimpleButton
            {
                Text = "по новой, как было",
                Visible = true,
                Width = 75,
                DialogResult = System.Windows.Forms.DialogResult.Cancel,
            };
            buttonOk.Click += onAlertConfirm;
            buttonNo.Click += onAlertConfirm;

            var padding = 10;//отступ между кнопками
            var totalButtonsWidth = buttonOk.Width + padding + buttonNo.Width;
            var totalWidthSpace = e.AlertForm.Width - totalButtonsWidth;

            // The form height fits one button row, padding above and below, and 90 pixels for the
            // message. With a 23-pixel button this gives 23 + 20 + 90 = 133.
            e.AlertForm.Height = buttonOk.Height + padding * 2 + 90;

            // When the alert is narrower than both buttons, the free space is negative, so OK is
            // pinned to the left edge instead of getting a negative offset.
            buttonOk.Left = totalWidthSpace >= 0 ? totalWidthSpace / 2 : 0;
            buttonNo.Left = buttonOk.Right + padding;

            // Puts the buttons one padding above the bottom edge, so the button row is at 133 - 23
            // - 10 = 100 in the example above.
            var top = e.AlertForm.Height - buttonOk.Height - padding;
            buttonOk.Top = buttonNo.Top = top;

            e.AlertForm.Controls.Add(buttonOk);
            e.AlertForm.Controls.Add(buttonNo);
        }
        void onAlertConfirm(object sender, EventArgs e)
        {
            // Clicks from anything other than a SimpleButton are ignored.
            var button = sender as SimpleButton;
            if (button == null)
                return;

            // The parent is the alert form the button was added to in onConfigAlert. A button
            // hosted anywhere else does nothing.
            var form = button.Parent as DevExpress.XtraBars.Alerter.AlertForm;
            if (form != null)
            {
                // The form is closed before the callback runs. The callback receives true only for
                // the OK button, and it is skipped when Tag holds no Action<bool>.
                form.Close();
                var callbackAction = form.Info.Tag as Action<bool>;
                if (callbackAction != null)
                    callbackAction(button.DialogResult == DialogResult.OK);
            }
        }

        /// <summary>
        /// The alert method is wrapped in a typed delegate so Control.Invoke can pass all four
        /// arguments. When called off the UI thread, Invoke blocks until the alert has been shown.
        /// </summary>
        internal override void autoShowMessage(string methodName, string message, GarraTix.MessageType type, Action<bool> result)
        {
            Action<string, string, GarraTix.MessageType, Action<bool>> autoShowAlert = alert;

            if (this.InvokeRequired)
                this.Invoke(autoShowAlert, methodName, message, type, result);
            else
                autoShowAlert(methodName, message, type, result);
        }

        /// <summary>
        /// закрыть все предупреждения
        /// </summary>
        void closeAlerts()
        {
            // Both alert controls are cleared, the configuration alerts and the error alerts.
            closeAlerts(alertConfig);
            closeAlerts(alertErrors);
        }

        void closeAlerts(DevExpress.XtraBars.Alerter.AlertControl control)
        {
            // A control that has not been created yet is skipped.
            if (control == null) return;
            foreach (var form in control.AlertFormList)
                form.Close();
        }

        void miNetSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowNetworkSetting();
        }
        /// <summary>
        /// An async void event handler, so the bool returned by ShowShellSettingsAsync is discarded
        /// here.
        /// </summary>
        async void bShowSettingShell_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ShowShellSettingsAsync();
        }

        public async System.Threading.Tasks.Task<bool> ShowShellSettingsAsync()
        {
            // Yields first, so the caller gets the task back before the modal dialog opens. The
            // dialog then runs in a continuation on the UI context.
            await Task.Yield();
            return showShellSettings();
        }

        public void ShowNetworkSetting()
        {
            // The using block disposes the dialog once ShowDialog returns.
            using (var NetSettings = new NetworkSettings())
            {
                Localizer.Active.Localize(NetSettings);
                NetSettings.ShowDialog(this);
            }
        }

        bool showShellSettings()
        {
            using (var shellSettings = new ShellSettingsForm())
            {
                Localizer.Active.Localize(shellSettings);
                shellSettings.ShowDialog(this);
                // NeedSchemeReopen is read before the form is disposed. Callers use it to decide
                // whether the scheme has to be reopened.
                return shellSettings.NeedSchemeReopen;
            }
        }

        internal void hideErrorCount()
        {
            // Only ever sets the hint toggle to checked, never clears it.
            if (!bHideHint.Checked)
                bHideHint.Checked = true;
        }
        void iErrors_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When bHideHint is checked, the event form is shown as owned by this window;
            // otherwise it is hidden.
            if (bHideHint.Checked)
                eventForm.Show(this);
            else
                eventForm.Hide();
        }

        /// <summary>
        /// Closing is always cancelled. The handler only clears the bHideHint toggle, so the window
        /// stays open.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bHideHint.Checked = false;
            e.Cancel = true;
        }

        void bExportSchema_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The save dialog filter offers the scheme's default extension and ".cfg".
            saveSchemeFileDialog.Filter = CaptionHelper.ApplicationStringSupplier.GetSaveFileStringFromFileExtensions(new string[] { Scheme.DefaultFileExtension, ".cfg" });
            // The suggested file name is the name of the current layout's scheme.
            saveSchemeFileDialog.FileName = pdh.layout.currentScheme.name;
            if (saveSchemeFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
            // ExportFromFile reports failure by returning false, which shows a localized error
            // box.
            if (!Scheme.ExportFromFile(pdh.layout.currentScheme, saveSchemeFileDialog.FileName))
                XtraMessageBox.Show(this, str_ExportError, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        async void bImportSchema_Clicked(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Preset with a wildcard name in the default scheme folder, so the dialog opens
                // filtered to scheme files.
                opSchemeFileDialog.FileName = "Scheme.gr*";
                opSchemeFileDialog.InitialDirectory = CaptionHelper.DefaultSchemeFolder;
                opSchemeFileDialog.OverwritePrompt = false;
                if (opSchemeFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;

                // Only a SerializationException is handled. It is logged and a translated message
                // is shown.
                await ImportSchemeAsync();
            }
            catch (System.Runtime.Serialization.SerializationException er)
            {
                Tools.ErrorLog(er);
                XtraMessageBox.Show(this
                    , Tools.TranslateException("Не удается наложить подгружаемый фрагмент схемы. Подгружайте (с созданием новой) схему! Схему вы можете загрузить с сервера")
                    , str_Error
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// импортировать файл схемы
        /// </summary>
        public async Task<IList<Guid>> ImportSchemeAsync(bool requestOpenFirst = true)
        {
            // Debug.Assert checks only in debug builds that a real scheme, not a new simple one,
            // is open.
            System.Diagnostics.Debug.Assert(!SimpleScheme.New, "this branch possible from scheme only");

            // An existing layout is matched by its storeAndParsePath, compared with the
            // enumeration path derived from the current provider key.
            var existLayout = System.Linq.Enumerable.FirstOrDefault(pdh.sourceCurrentScheme.layouts, l => l.storeAndParsePath == CaptionHelper.GetProviderEnumerationPath(pdh.providerKeyValue));
            if (existLayout != null)
            {
                var dialogResult = XtraMessageBox.Show(this, @"Layout(s) already present in scheme, do you want replace it?", "Warning!", MessageBoxButtons.OKCancel);
                // On Cancel nothing is changed, and an empty GUID list is returned.
                if (dialogResult == DialogResult.Cancel)
                    return new List<Guid>();
                // The existing layout is overwritten in place: mainLayout takes the tabbedView bar
                // layout and dockingLayout takes the dockManager layout.
                using (var ms = tabbedView.SaveControlBarsLayoutToStream())
                    existLayout.mainLayout = CaptionHelper.GetBytes(ms);
                using (var ms = dockManager.SaveSerializableLayoutToStream())
                    existLayout.dockingLayout = CaptionHelper.GetBytes(ms);
            }
            else
            {
                // With no match, a new layout is built from the provider key and both streams and
                // merged in. The list is then re-sorted with CaptionHelper.MateLayout.
                using (var ms = tabbedView.SaveControlBarsLayoutToStream())
                using (var ms_fullscreen = dockManager.SaveSerializableLayoutToStream())
                    pdh.sourceCurrentScheme.layouts.Merge(Scheme.LoadFromCaption(pdh.providerKeyValue, CaptionHelper.GetBytes(ms), CaptionHelper.GetBytes(ms_fullscreen)));
                pdh.sourceCurrentScheme.layouts.Sort(CaptionHelper.MateLayout);
            }

            // The updated source scheme becomes current. currentScheme_UpdateMethods is subscribed
            // and called once immediately with true before pdh refreshes.
            currentScheme = pdh.sourceCurrentScheme;
            currentScheme.SchemeUpdatedEvent += currentScheme_UpdateMethods;
            currentScheme_UpdateMethods(this, true);
            pdh.UpdateScheme();

            // Returns the GUIDs of every layout stored under the provider's path; there can be
            // more than one after the merge.
            return pdh.sourceCurrentScheme.layouts.FindAll(l => l.storeAndParsePath == CaptionHelper.GetProviderEnumerationPath(pdh.providerKeyValue)).Select(s => s.GUID).ToList();
        }

        void bSaveSchemaOnWeb_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var uploadScheme = new SyncServer.UploadSchemaToWebForm())
            {
                Localizer.Active.Localize(uploadScheme);
                uploadScheme.ShowDialog(this);
            }
        }
        void bLoadSchemaOnWeb_ItemClick(object sender, ItemClickEventArgs e)
        {
            cloudEnumSchemesForm();
        }

        void bSaveSchema_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var sform = new SyncServer.UploadSchema())
            {
                Localizer.Active.Localize(sform);
                sform.ShowDialog(this);
            }
        }

        private void fullScreenButton_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The button toggles the fullscreen window: a visible fullscreen form is simply
            // hidden.
            if (pdh.fullScreenForm.Visible)
            {
                pdh.fullScreenForm.Hide();
                return;
            }

            if (transferFullscreen)
            {
                // The window state is set to Normal before Location changes, so the later
                // Maximized state fills the target screen.
                pdh.fullScreenForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                var screens = System.Windows.Forms.Screen.AllScreens;
                var currentScreen = System.Windows.Forms.Screen.FromHandle(this.Handle);
                bool haveOtherScreen = false;
                // With several monitors, the screen other than the current one is chosen. Example:
                // if the window is on screens[0], screens[1] is used; on any other screen,
                // screens[0] is used.
                if (screens.Length > 1)
                {
                    haveOtherScreen = true;
                    currentScreen = screens[0].Bounds == currentScreen.Bounds ? screens[1] : screens[0];
                }
                pdh.fullScreenForm.Location = currentScreen.Bounds.Location;
                pdh.fullScreenForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                pdh.fullScreenForm.showControl(FullScreenForm.FSUpdate.TabChanged, haveOtherScreen);
            }
            else
            {
                pdh.fullScreenForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                var currentScreen = System.Windows.Forms.Screen.FromHandle(this.Handle);
                pdh.fullScreenForm.Location = currentScreen.Bounds.Location;
                pdh.fullScreenForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                var allModules = pdh.layout.installedModules;
                var getModules = new List<InstalledModule>();
                // Collects installable modules that have a visible service device. A module is
                // added once per such device, and Distinct at the call below removes the
                // duplicates.
                foreach (var item in allModules.Where(w => w.installableDevice))
                {
                    foreach (var device in item.allDevices.Where(w => w.visible))
                    {
                        if (device.service)
                            getModules.Add(item);
                    }
                }

                var panels = new List<DevExpress.XtraBars.Docking.DockPanel>();

                // Auto-visibility dock panels that sit collapsed in auto-hide are un-hidden and
                // handed to the fullscreen form along with the modules.
                foreach (DevExpress.XtraBars.Docking.DockPanel item in dockManager.Panels.Where(w => w.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Auto))
                {
                    if (item.IsShownInAutoHide && !item.Visible)
                    {
                        panels.Add(item);
                        item.AutoHidden = false;
                    }
                }

                pdh.fullScreenForm.InitializeModules(getModules.Distinct().ToList(), panels);
            }
            // The form is shown in both branches once its location and content are set.
            pdh.fullScreenForm.Show();
        }

        void onChangeLanguageClick(object sender, KeyEventArgs e)
        {
            // Only F11 triggers the language button. The key is then marked handled, and every
            // other key passes through unchanged.
            if (e.KeyCode != Keys.F11)
                return;
            changeLanguage.PerformClick();
            e.Handled = true;
        }

        void miAutoGRAPHSite_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the vendor site whose address is picked by the layout language: English gets
            // one address, every other language gets the other.
            System.Diagnostics.Process.Start(pdh.layout.lang == LanguageType.English ? "http://www.shell-vendor.example" : "http://www.shell-vendor-ru.example");
        }

        void onMenuDesktopEditCaption(object sender, ItemClickEventArgs e)
        {
            if (currentCaption == null)
                return;
            // The caption is edited through a StoreMultiCaption built from currentCaption.
            // Cancelling the dialog leaves everything unchanged.
            var store = new GarraTix.StoreMultiCaption(currentCaption);
            using (var captionForm = new DesktopEditCaptionForm(store))
            {
                captionForm.Location = CaptionHelper.GetCenterBy(this);
                Localizer.Active.Localize(captionForm);
                if (captionForm.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
                    return;
            }
            var currentProvider = CaptionHelper.GetProviderEnumerationPath(store);
            // A caption that yields no provider path is not saved.
            if (string.IsNullOrEmpty(currentProvider))
                return;

            var oldDesktop = pdh.layouts.FirstOrDefault(l => l.storeAndParsePath == currentProvider);
            if (oldDesktop != null)
            {
                // An existing desktop with the same path is overwritten only after the user
                // confirms. The main layout comes from this form and the docking layout from the
                // fullscreen form.
                if (XtraMessageBox.Show(ResaveDesktop, Warning, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                    return;
                using (var mainMs = pdh.SaveLayoutToStream(dockManager, tabbedView))
                    oldDesktop.mainLayout = CaptionHelper.GetBytes(mainMs);
                using (var fullScreenMs = pdh.SaveLayoutToStream(pdh.fullScreenForm.dockManager, pdh.fullScreenForm.tabbedView))
                    oldDesktop.dockingLayout = CaptionHelper.GetBytes(fullScreenMs);
            }
            else
            {
                using (var mainMs = pdh.SaveLayoutToStream(dockManager, tabbedView))
                using (var fullScreenMs = pdh.SaveLayoutToStream(pdh.fullScreenForm.dockManager, pdh.fullScreenForm.tabbedView))
                    pdh.layouts.Add(Scheme.Layout.Convert(store, CaptionHelper.GetBytes(mainMs), CaptionHelper.GetBytes(fullScreenMs)));
                // Sorts by LayoutKind first and path second. The kind difference is scaled by 100
                // so it outweighs the path comparison. Example: kinds hashing to 2 and 1 give 100
                // plus a small CompareTo value, which is positive.
                pdh.layouts.Sort((x, y) => 100 * (x.LayoutKind.GetHashCode() - y.LayoutKind.GetHashCode()) + x.storeAndParsePath.CompareTo(y.storeAndParsePath));
            }

            // The edited store replaces both the stored and the current caption before the scheme
            // refresh.
            StoreCaption = currentCaption = store;
            pdh.UpdateScheme();
        }

        /// <summary>
        /// Delegates to the shared fullscreen move routine with false.
        /// </summary>
        void OnMoveFullscreenClick(object sender, ItemClickEventArgs _) { OnMoveFullscreenClick_callbackAction(false); }

        void onCloseMainForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled, and the update window is hidden instead.
            update.Hide();
            e.Cancel = true;
        }

        void onSchemeLookUpQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var lookUp = (LookUpEdit)sender;
            var count = pdh.layouts.Count;
            // The dropdown shows one row per layout, capped at seven. Example: 3 layouts give 3
            // rows, and 12 layouts give 7 rows.
            lookUp.Properties.DropDownRows = count <= 7 ? count : 7;
        }

        void backToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Copies the delegate to a local before the null check, so a concurrent reset cannot
            // clear it between the check and the call.
            var handler = backShowNewTab;
            if (handler == null)
                return;
            handler(sender, e);
        }

        internal override void resetInterface()
        {
            // Turns off form-level key preview, hides the back button and closes all alerts.
            KeyPreview = false;
            hideBackButton();
            closeAlerts();
        }

        void hideBackButton()
        {
            // Clearing the delegate makes the back menu item do nothing until a new handler is
            // assigned.
            backShowNewTab = null;
            bReloadModules.Visibility = BarItemVisibility.Never;
        }

        internal void lockInterface()
        {
            if (InvokeRequired)
            {
                // Called from a worker thread, it re-invokes itself on the UI thread and waits for
                // it.
                Invoke(new Action(lockInterface));
                return;
            }
            // Disables the form and each dock panel separately, and shows the wait cursor until
            // unlockInterface runs.
            Enabled = false;
            foreach (DevExpress.XtraBars.Docking.DockPanel panel in dockManager.Panels)
                panel.Enabled = false;
            UseWaitCursor = true;
        }

        internal void unlockInterface()
        {
            if (InvokeRequired)
            {
                // Mirrors lockInterface: marshals to the UI thread, then re-enables the form and
                // every panel and clears the wait cursor.
                Invoke(new Action(unlockInterface));
                return;
            }
            Enabled = true;
            foreach (DevExpress.XtraBars.Docking.DockPanel panel in dockManager.Panels)
                panel.Enabled = true;
            UseWaitCursor = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are disposed only on an explicit Dispose, not during
                // finalization.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
