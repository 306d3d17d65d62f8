/*
 * Runs the scheme-updates part of the main form. It shows the connection status bar items, handles
 * the update menu buttons, and checks the server for a newer revision of the current scheme. A
 * check goes through RunSchemeUpdateCheck, which calls SynchronizeScheme for new-format schemes.
 * SynchronizeScheme compares the server revision with the stored one, then either downloads
 * directly under a wait form or stores a handler in itemClickHandler and clicks downloadButton.
 * Alerts carry an Action<bool, int> in their tag, which OnNotificationChoice calls with the user's
 * answer. dataLoaderHost holds the connection state that all these methods share.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DryIoc;
using Microsoft.WindowsAPICodePack.Taskbar;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.ClassUI;
using ZennoDor.UI.Controls;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;


namespace ZennoDor.UI
{
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		private static readonly bool isTaskbarSupported = TaskbarManager.IsPlatformSupported;

		/// <summary>
		/// Margins around the embedded notification control inside an alert form, so the horizontal
		/// total is 10 and the vertical total is 29.
		/// </summary>
		private static readonly Padding notificationPadding = new Padding(5, 24, 5, 5);

		/// <summary>
		/// With reinitialize set, the host reloads the connection for the current scheme's GUID, or
		/// is reset when no scheme is selected, before visibility is recomputed.
		/// </summary>
		public void UpdateSchemeUpdatesMenuState(bool reinitialize = false)
		{
			if (reinitialize)
			{
				if (AppBootstrap.Settings.CurrentScheme != null)
				{
					dataLoaderHost.LoadConnection(AppBootstrap.Settings.CurrentScheme.GUID);
				}
				else
				{
					dataLoaderHost.Reset();
				}
			}
			bool hasConnection = dataLoaderHost.HasConnectionInfo;
			bool flag = dataLoaderHost.IsLoaderUnavailable;
			// The offline and source status items are mutually exclusive, both driven by whether
			// connection info exists.
			offlineStatusItem.Visibility = ViewDisplayExtenders.ToBarItemVisibility(!hasConnection);
			sourceStatusItem.Visibility = ViewDisplayExtenders.ToBarItemVisibility(hasConnection);
			if (hasConnection)
			{
				// Both format strings take the server address as {0} and the user name as {1};
				// which one is used depends on whether the loader is unavailable.
				string value = flag ? ResourceStrings.Decrypt("", 58904) : ResourceStrings.Decrypt("", 62319);
				string text = string.Format(value, dataLoaderHost.ServerAddress, dataLoaderHost.Username);
				sourceStatusItem.Caption = string.Format(str_SchemeUpdatesSource, text);
				// When the loader is unavailable only cur is shown and the check and pin buttons
				// are hidden; the return skips the hide-all branch below.
				cur.Visibility = ViewDisplayExtenders.ToBarItemVisibility(flag);
				checkForUpdatesButton.Visibility = ViewDisplayExtenders.ToBarItemVisibility(!flag);
				pinItem.Visibility = ViewDisplayExtenders.ToBarItemVisibility(!flag);
				return;
			}
			sourceStatusItem.Caption = string.Empty;
			cur.Visibility = BarItemVisibility.Never;
			checkForUpdatesButton.Visibility = BarItemVisibility.Never;
			pinItem.Visibility = BarItemVisibility.Never;
		}

		private void OnCheckForUpdatesClicked(object sender, ItemClickEventArgs e)
		{
			// dbu(false) runs only when PromptAndSave returns true, but the menu state is
			// refreshed either way.
			if (dataLoaderHost.PromptAndSave())
			{
				dbu(false);
			}
			UpdateSchemeUpdatesMenuState(false);
		}

		private void OnResetClicked(object sender, ItemClickEventArgs e)
		{
			dataLoaderHost.ClearStoredPassword();
			UpdateSchemeUpdatesMenuState(false);
		}

		private void OnForceUpdateClicked(object sender, ItemClickEventArgs e)
		{
			dbu(true);
		}

		internal void ApplyCurrentSchemeUpdates()
		{
			// Reads CurrentScheme without a null check, so a scheme must already be selected.
			dataLoaderHost.LoadConnection(AppBootstrap.Settings.CurrentScheme.GUID);
			if (dataLoaderHost.IsLoaderUnavailable)
			{
				dataLoaderHost.PromptAndSave();
			}
			UpdateSchemeUpdatesMenuState(false);
			dbu(false);
		}

		private void OnStartupCheck(object sender, EventArgs e)
		{
			CheckSchemeUpdates();
		}

		internal void SetProgressIndicator(bool enable)
		{
			ProgressBarState state = new ProgressBarState();
			state.Owner = this;
			state.Busy = enable;
			// Off the UI thread the work is passed to state.ApplyWaitState through Invoke and this
			// call returns; on the UI thread Busy true starts progressTimer and false stops it.
			if (base.InvokeRequired)
			{
				base.Invoke(new Action(state.ApplyWaitState));
				return;
			}
			if (state.Busy)
			{
				progressTimer.Start();
			}
			else
			{
				progressTimer.Stop();
			}
		}

		private void CheckSchemeUpdates()
		{
			RunSchemeUpdateCheck(false);
		}

		private void RunSchemeUpdateCheck(bool interactive)
		{
			// The second log fragment is appended only for interactive checks.
			string text = ResourceStrings.Decrypt("", 62078) + (interactive ? ResourceStrings.Decrypt("", 57373) : string.Empty);
			GlobalSettings.LogInfo(text);
			// The timer is stopped here and restarted in the finally block, so it comes back on
			// after every outcome, including the early return and exceptions.
			SetProgressIndicator(false);
			if (interactive)
			{
				ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesChecking, PopupType.Info, lockObject);
			}
			try
			{
				AGScheme currentScheme = AppBootstrap.Settings.CurrentScheme;
				// With no scheme or no stored copy the check only logs; the finally block still
				// runs.
				if (currentScheme == null || !AppBootstrap.SchemeStorage.Exists(currentScheme.GUID))
				{
					GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62738));
					return;
				}
				bool flag2 = false;
				// Old-format schemes skip synchronization, leaving flag2 false, so an interactive
				// check reports that no updates were found.
				if (currentScheme.NewFormat)
				{
					flag2 = SynchronizeScheme(currentScheme);
				}
				if (interactive)
				{
					// Closes the checking popup tagged with lockObject before the result popup is
					// shown.
					CloseAlertsForTag(lockObject);
					if (!flag2)
					{
						ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesNotFound, PopupType.Info, lockObject);
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are always logged, but a popup appears only for interactive checks.
				GlobalSettings.LogError(ResourceStrings.Decrypt("", 61226) + ex.Message, ex, null);
				if (interactive)
				{
					ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesFailed, PopupType.Error, lockObject);
				}
			}
			finally
			{
				SetProgressIndicator(true);
			}
		}

		/// <summary>
		/// Returns true when an update was handed on, either by direct download or by clicking the
		/// download button; returns false when there is no loader, the scheme list fails, the
		/// scheme is absent on the server, or the revision is not newer.
		/// </summary>
		private bool SynchronizeScheme(AGScheme scheme)
		{
			SchemeSyncContext context = new SchemeSyncContext();
			context.Scheme = scheme;
			context.Owner = this;
			IDataLoader dataLoader = dataLoaderHost.GetDataLoader();
			if (dataLoader == null)
			{
				GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 61908));
				return false;
			}
			context.Loader = dataLoader.GetSchemeLoader();
			ISchemeItemsStorage storage = GlobalSettings.Container.Resolve<ISchemeItemsStorage>(IfUnresolved.Throw);
			context.Synchronizer = new SchemesSynchronizer(context.Scheme, AppBootstrap.Settings, storage);
			SchemeList schemeList = context.Loader.GetSchemeList(null);
			if (schemeList.Result != SchemeAccessResult.Success)
			{
				GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 61482) + schemeList.Result.ToString());
				return false;
			}
			SchemeInfo schemeInfo = schemeList.Schemes.FirstOrDefault(context.MatchesSchemeId);
			if (schemeInfo == null)
			{
				GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 58538));
				return false;
			}
			context.Synchronizer.ServerSchemeInfo = schemeInfo;
			// For example, a server revision of 12 against a stored 12 stops here, while 13
			// continues.
			if (schemeInfo.Revision <= storage.GetSchemeLastRevision(schemeInfo.Id))
			{
				GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 62237));
				SetProgressIndicator(true);
				return false;
			}
			// A forced update without upload rights downloads at once. The wait form is closed in
			// finally even if the download throws, and CompleteDownload is then run through
			// Invoke.
			if (context.Scheme.ForceUpdate && !context.Synchronizer.CanUpload)
			{
				GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 60107));
				try
				{
					splashManager.ShowWaitForm();
					context.Synchronizer.DownloadWithoutSynchronization(context.Loader, null, null);
				}
				finally
				{
					splashManager.CloseWaitForm();
				}
				base.Invoke(new Action(context.CompleteDownload));
				return true;
			}
			if (context.Synchronizer.CanUpload)
			{
				// The availability message is computed only on the upload path, before the sync
				// handler is stored and the button is clicked programmatically.
				availabilityMessage = context.Synchronizer.IsSynchronizeAvailable(context.Loader);
				itemClickHandler = new ItemClickEventHandler(context.HandleSyncItemClick);
				downloadButton.Visibility = BarItemVisibility.Always;
				downloadButton.PerformClick();
				return true;
			}
			itemClickHandler = new ItemClickEventHandler(context.HandleDownloadItemClick);
			downloadButton.Visibility = BarItemVisibility.Always;
			downloadButton.PerformClick();
			return true;
		}

		private void ConfigureDownloadButton(SchemesSynchronizer synchronizer, ISchemeLoader schemeLoader)
		{
			DownloadFlowContext context = new DownloadFlowContext();
			context.Owner = this;
			context.Synchronizer = synchronizer;
			context.Loader = schemeLoader;
			// The callback passed to dcj has the same (accepted, mode) shape that
			// OnNotificationChoice invokes.
			dcj(AppBootstrap.Settings.CurrentScheme.Name, strWantToDownload, new Action<bool, int>(context.RunDownloadFlow));
		}

		private void OnNotificationAlertLoad(object sender, AlertFormLoadEventArgs e)
		{
			SchemeUpdatedNotificationControl schemeUpdatedNotificationControl = new SchemeUpdatedNotificationControl();
			TranslateExtendersUi.TranslateForm(schemeUpdatedNotificationControl);
			schemeUpdatedNotificationControl.Caption = e.AlertForm.Info.Caption;
			schemeUpdatedNotificationControl.Description = e.AlertForm.Info.Text;
			// Caption and text move into the embedded control, so only that control carries them.
			e.AlertForm.Info.Caption = null;
			e.AlertForm.Info.Text = null;
			schemeUpdatedNotificationControl.RadioVisible = false;
			schemeUpdatedNotificationControl.Choise += OnNotificationChoice;
			e.AlertForm.Controls.Add(schemeUpdatedNotificationControl);
			schemeUpdatedNotificationControl.Location = new Point(notificationPadding.Left, notificationPadding.Top);
			// For example, a client width of 300 asks the control for width 290; a preferred
			// height of 80 then sets the client height to 109.
			Size preferredSize = schemeUpdatedNotificationControl.GetPreferredSize(e.AlertForm.ClientSize.Width - notificationPadding.Horizontal);
			schemeUpdatedNotificationControl.Size = preferredSize;
			e.AlertForm.ClientSize = new Size(e.AlertForm.ClientSize.Width, preferredSize.Height + notificationPadding.Vertical);
		}

		private static int GetNotificationWidth(SchemeUpdatedNotificationControl control)
		{
			// The minimum control width plus the 10 pixels of horizontal padding.
			return control.MinSize.Width + notificationPadding.Horizontal;
		}

		private void OnNotificationChoice(object sender, EventArgs e)
		{
			SchemeUpdatedNotificationControl control = sender as SchemeUpdatedNotificationControl;
			if (control == null)
			{
				return;
			}
			AlertForm alertForm = control.Parent as AlertForm;
			if (alertForm == null)
			{
				return;
			}
			// The alert closes before the callback runs; a tag that is not an Action<bool, int>
			// ends the handling there.
			alertForm.Close();
			Action<bool, int> action = alertForm.AlertInfo.Tag as Action<bool, int>;
			if (action == null)
			{
				return;
			}
			bool accepted = control.DialogResult == DialogResult.OK;
			int mode = control.Mode;
			action(accepted, mode);
		}

		internal void ResetAlerts()
		{
			CloseAlerts(agAlertControl);
			CloseAlerts(notificationAlert);
		}

		private void OnFirstFocusDownload(object sender, EventArgs e)
		{
			// Unsubscribes first so the download click fires only on the first focus.
			GotFocus -= new EventHandler(OnFirstFocusDownload);
			downloadButton.PerformClick();
		}
	}
}
