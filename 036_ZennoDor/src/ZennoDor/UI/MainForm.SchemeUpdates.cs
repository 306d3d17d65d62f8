/*
 * Handles scheme updates for the main window: it keeps the update-source caption and the updates,
 * history and purge bar items in step with the connection held by formBinder, and checks whether
 * the server has a newer revision of the current scheme. The menu handlers and the update-check
 * event all lead to CheckForSchemeUpdates, which disables the form, lets TryDownloadSchemeUpdate
 * query the server's scheme list, and re-enables the form in its finally block. A newer revision
 * leads either to a direct download and reload, or to a handler stored in itemClick that runs when
 * FirstFocusButton is clicked. The alert-form handlers fit a notification control inside the alert
 * window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// With reinitialize true, the connection is first reloaded for the current scheme's GUID,
        /// or cleared when no scheme is current. Without a connection the caption is emptied and
        /// all three action items are hidden. With one, updates shows only when the loader is
        /// missing, and history and purge only when it is not, so those two groups never show
        /// together.
        /// </summary>
        public void UpdateSchemeUpdatesMenuState(bool reinitialize = false)
        {
            if (reinitialize)
            {
                if (AppBootstrap.AppSettings.CurrentScheme != null)
                {
                    formBinder.LoadConnection(AppBootstrap.AppSettings.CurrentScheme.GUID);
                }
                else
                {
                    formBinder.ClearConnection();
                }
            }

            bool hasConnection = formBinder.HasConnection;
            bool loaderMissing = formBinder.IsLoaderMissing;
            idleStatusItem.Visibility = GridLayoutExtenders.ToBarItemVisibility(!hasConnection);
            licenseInfoItem.Visibility = GridLayoutExtenders.ToBarItemVisibility(hasConnection);

            if (hasConnection)
            {
                // Either format string gets the endpoint as argument 0 and the username as
                // argument 1, and the result is wrapped again in str_SchemeUpdatesSource.
                string format = ResourceStrings.DecryptString("", 63246);
                if (loaderMissing)
                    format = ResourceStrings.DecryptString("", 61112);

                string text = string.Format(format, formBinder.ConnectionEndpoint, formBinder.Username);
                licenseInfoItem.Caption = string.Format(str_SchemeUpdatesSource, text);
                updatesItem.Visibility = GridLayoutExtenders.ToBarItemVisibility(loaderMissing);
                historyItem.Visibility = GridLayoutExtenders.ToBarItemVisibility(!loaderMissing);
                purgeItem.Visibility = GridLayoutExtenders.ToBarItemVisibility(!loaderMissing);
            }
            else
            {
                licenseInfoItem.Caption = string.Empty;
                updatesItem.Visibility = BarItemVisibility.Never;
                historyItem.Visibility = BarItemVisibility.Never;
                purgeItem.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// The check runs only when SaveConnection returns true. The menu is refreshed either way,
        /// so a failed save still shows the current connection state.
        /// </summary>
        private void OnCheckForUpdatesClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            if (formBinder.SaveConnection())
                CheckForSchemeUpdates(false);
            UpdateSchemeUpdatesMenuState(false);
        }

        /// <summary>
        /// Only the stored password is cleared. The connection is not reloaded before the menu
        /// refresh.
        /// </summary>
        private void OnSkipUpdateClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            formBinder.ClearStoredPassword();
            UpdateSchemeUpdatesMenuState(false);
        }

        /// <summary>
        /// This is the only caller that passes true, so it is the only path that shows the
        /// checking, not-found and failure popups.
        /// </summary>
        private void OnForceUpdateClick(object sender, ItemClickEventArgs itemClickEventArgs)
        {
            CheckForSchemeUpdates(true);
        }

        /// <summary>
        /// CurrentScheme is used without a null check, so this needs a current scheme. The
        /// connection is saved only when the loader is missing, then the menu is refreshed before
        /// the non-interactive check.
        /// </summary>
        internal void ApplyCurrentSchemeUpdate()
        {
            ConnectionManager updatedTask = formBinder;
            Guid gUID = AppBootstrap.AppSettings.CurrentScheme.GUID;
            updatedTask.LoadConnection(gUID);

            if (formBinder.IsLoaderMissing)
            {
                formBinder.SaveConnection();
            }

            UpdateSchemeUpdatesMenuState(false);
            CheckForSchemeUpdates(false);
        }

        private void OnUpdateCheckRequested(object sender, EventArgs eventArgs)
        {
            CheckForUpdatesSilently();
        }

        private void CheckForUpdatesSilently()
        {
            CheckForSchemeUpdates(false);
        }

        /// <summary>
        /// Interactive mode adds a suffix to the log line and shows popups. The early return for a
        /// missing or unstored scheme still runs the finally block, so the form is re-enabled.
        /// Exceptions are logged, shown only in interactive mode, and never rethrown.
        /// </summary>
        private void CheckForSchemeUpdates(bool interactive)
        {
            string obj = ResourceStrings.DecryptString("", 62711) + (interactive ? ResourceStrings.DecryptString("", 62781) : string.Empty);
            object[] args = Array.Empty<object>();
            ZennoDor.Classes.GlobalSettings.LogInfo(obj, args);

            EnableMainForm(false);
            if (interactive)
            {
                ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesChecking, PopupType.Info, defaultCaption);
            }

            try
            {
                AGScheme currentScheme = AppBootstrap.AppSettings.CurrentScheme;
                if (currentScheme == null || !AppBootstrap.SchemeStorageService.Exists(currentScheme.GUID))
                {
                    ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 61152));
                    return;
                }

                bool flag = false;
                // Only new-format schemes are checked. Others leave flag false, which in
                // interactive mode shows the not-found popup.
                if (currentScheme.NewFormat)
                {
                    flag = TryDownloadSchemeUpdate(currentScheme);
                }

                if (interactive)
                {
                    // Closes the checking popup opened with the same defaultCaption before the
                    // result is shown.
                    CloseSearchUpdatesPopup(defaultCaption);
                    if (!flag)
                    {
                        ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesNotFound, PopupType.Info, defaultCaption);
                    }
                }
            }
            catch (Exception ex)
            {
                ZennoDor.Classes.GlobalSettings.LogError(ResourceStrings.DecryptString("", 58456) + ex.Message, ex);
                if (interactive)
                {
                    ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesFailed, PopupType.Error, defaultCaption);
                }
            }
            finally
            {
                EnableMainForm(true);
            }
        }

        /// <summary>
        /// Returns false on each early exit: no data loader, a nonzero list result, no server
        /// scheme matching the context, or no newer revision. Returns true once a download or a
        /// button-driven handler has been started.
        /// </summary>
        private bool TryDownloadSchemeUpdate(AGScheme currentScheme)
        {
            SchemeSyncContext context = new SchemeSyncContext();
            context.Scheme = currentScheme;
            context.Owner = this;

            IDataLoader dataLoader = formBinder.GetDataLoader();
            if (dataLoader is null)
            {
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 58268));
                return false;
            }

            context.Loader = dataLoader.GetSchemeLoader();
            ISchemeItemsStorage schemeItemsStorage = ZennoDor.Classes.GlobalSettings.Container.Resolve<ISchemeItemsStorage>();
            context.Synchronizer = new SchemesSynchronizer(context.Scheme, AppBootstrap.AppSettings, schemeItemsStorage);

            SchemeList schemeList = context.Loader.GetSchemeList(null);
            if (schemeList.Result != 0)
            {
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 59912) + schemeList.Result.ToString());
                return false;
            }

            SchemeInfo schemeInfo = schemeList.Schemes.FirstOrDefault(context.MatchesScheme);
            if (schemeInfo == null)
            {
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 61001));
                return false;
            }

            context.Synchronizer.ServerScheme = schemeInfo;
            // Equal revisions count as current, so only a strictly greater server revision goes
            // on. For example, a server revision of 12 with 12 stored returns false, and 13
            // continues.
            if (schemeInfo.Revision <= schemeItemsStorage.GetSchemeLastRevision(schemeInfo.Id))
            {
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 60493));
                EnableMainForm(true);
                return false;
            }

            // With ForceUpdate and no right to manage the scheme, the scheme downloads without
            // synchronization behind the wait form. The finally block closes the wait form even if
            // the download throws, and the scheme is then loaded through Invoke.
            if (context.Scheme.ForceUpdate && !context.Synchronizer.CanManageScheme)
            {
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 62671));
                try
                {
                    splashManager.ShowWaitForm();
                    context.Synchronizer.DownloadWithoutSynchronization(context.Loader, null, null);
                }
                finally
                {
                    splashManager.CloseWaitForm();
                }

                Invoke(new Action(context.LoadScheme));
                return true;
            }

            // With manage rights, SyncCaption comes from IsSynchronizeAvailable, and the
            // synchronize handler is stored in itemClick before FirstFocusButton is shown and
            // clicked in code.
            if (context.Synchronizer.CanManageScheme)
            {
                SyncCaption = context.Synchronizer.IsSynchronizeAvailable(context.Loader);
                itemClick = new ItemClickEventHandler(context.OnSynchronizeClick);
                FirstFocusButton.Visibility = BarItemVisibility.Always;
                FirstFocusButton.PerformClick();
                return true;
            }

            // Without manage rights or ForceUpdate, the same button path is used with the load
            // handler instead of the synchronize handler.
            itemClick = new ItemClickEventHandler(context.OnLoadClick);
            FirstFocusButton.Visibility = BarItemVisibility.Always;
            FirstFocusButton.PerformClick();
            return true;
        }

        /// <summary>
        /// Puts the synchronizer and the loader in a SchemeDownloadContext. The user's answer to
        /// the warning message comes back to RunSyncFallback as a bool and an int.
        /// </summary>
        private void StartSchemeSynchronization(SchemesSynchronizer synchronizer, ISchemeLoader schemeLoader)
        {
            SchemeDownloadContext context = new SchemeDownloadContext();
            context.Owner = this;
            context.Synchronizer = synchronizer;
            context.SchemeLoader = schemeLoader;
            ShowWarningMessage(AppBootstrap.AppSettings.CurrentScheme.Name, strWantToDownload, new Action<bool, int>(context.RunSyncFallback));
        }

        private void OnAlertFormLoad(object sender, AlertFormLoadEventArgs e)
        {
            Size size = default(Size);
            SchemeUpdatedNotificationControl schemeUpdateNotifyControl = new SchemeUpdatedNotificationControl();
            TranslateExtendersUi.TranslateForm(schemeUpdateNotifyControl);
            // The alert's caption and text are moved into the custom control and then cleared on
            // the alert itself.
            schemeUpdateNotifyControl.Caption = e.AlertForm.Info.Caption;
            schemeUpdateNotifyControl.Description = e.AlertForm.Info.Text;
            e.AlertForm.Info.Caption = null;
            e.AlertForm.Info.Text = null;
            schemeUpdateNotifyControl.RadioVisible = false;
            schemeUpdateNotifyControl.Choise += OnChoiceSelected;
            e.AlertForm.Controls.Add(schemeUpdateNotifyControl);
            schemeUpdateNotifyControl.Location = new Point(NotificationPadding.Left, NotificationPadding.Top);

            // The control is measured at the alert's client width minus horizontal padding, and
            // the alert height becomes the control height plus vertical padding. For example, a
            // width of 300 with 10 on each side measures at 280, and a preferred height of 90
            // gives a client height of 110.
            size = schemeUpdateNotifyControl.GetPreferredSize(e.AlertForm.ClientSize.Width - NotificationPadding.Horizontal);
            schemeUpdateNotifyControl.Size = size;
            e.AlertForm.ClientSize = new Size(e.AlertForm.ClientSize.Width, size.Height + NotificationPadding.Vertical);
        }

        private void OnAlertFormWidthCalc(object sender, AlertFormWidthEventArgs e)
        {
            // A separate control, translated in the same way as the one added on load, is built
            // only to compute the width.
            SchemeUpdatedNotificationControl schemeUpdateNotifyControl = new SchemeUpdatedNotificationControl();
            TranslateExtendersUi.TranslateForm(schemeUpdateNotifyControl);
            e.Width = GetNotificationWidth(schemeUpdateNotifyControl);
        }
    }
}
