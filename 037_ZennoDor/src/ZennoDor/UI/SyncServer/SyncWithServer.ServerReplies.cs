/*
 * Handles the server replies and UI events of a form that syncs schemes with a server: downloaded
 * scheme packages, schema lists, file lists, user names, version checks and the list of recent
 * connections. Most handlers leave early on cancellation or when the form is disposed, and show
 * failures in message boxes. Accepting a module in the lookup disables the controls and starts an
 * async file-list load. Its continuation, OnServerInfoLoaded, runs on the UI context, re-enables
 * the controls and splits the files into the form's lists. Shared state includes recentStorage,
 * recentConnections, userItems, serverInfo and dataLoader.
 */
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeRecovery;
using Ionic.Zip;
using Newtonsoft.Json;
using NLog;
using Polenter.Serialization;
using USBDevices;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DataLoader;
using DryIoc;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI.SyncServer
{
	public partial class SyncWithServer : XtraForm
	{
		/// <summary>
		/// Cancellation and a null result return silently, while transport errors and responses
		/// that are not zip are reported. Otherwise the package is loaded through SchemeBackup and
		/// saved to both the backup and AppBootstrap.SchemeStorage under the scheme's GUID.
		/// </summary>
		private void OnSchemeDownloaded(object sender, UploadDataCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				return;
			}

			if (e.Error != null)
			{
				XtraMessageBox.Show(string.Format(
						str_Error,
						e.Error.Message),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			if (e.Result == null)
			{
				return;
			}

			// This is a prefix match, so a header such as "application/zip; charset=binary" is
			// still accepted.
			if (!((WebClient)sender).ResponseHeaders["Content-Type"].StartsWith("application/zip"))
			{
				XtraMessageBox.Show(string.Format(
						str_Error,
						str_InvalidResponse),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			try
			{
				// Any exception from reading or loading the package reaches the outer catch, and
				// the finally block disposes the package even then.
				var pkg = ReadZipPackage(e.Result);
				try
				{
					var schemeOpeningResult = SchemeBackup.Load(pkg);
					if (schemeOpeningResult != null)
					{
						var guid = schemeOpeningResult.SchemeStore.GUID;
						try
						{
							// A failed backup save is swallowed so that the save to scheme storage
							// below still runs.
							SchemeBackup.Save(guid, true);
						}
						catch
						{
							// ignore
						}

						if (!AppBootstrap.SchemeStorage.Save(guid, schemeOpeningResult))
						{
							XtraMessageBox.Show(str_SchemeSaveError,
								Application.ProductName,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
					else
					{
						XtraMessageBox.Show(str_LoadingError,
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				finally
				{
					pkg?.Dispose();
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(string.Format(
						str_Error,
						ex.Message),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Logs every item whose SchemaName is null or empty, with f as the message prefix. A null
		/// collection logs nothing.
		/// </summary>
		private void LogSyncFiles(ICollection<SyncFileItem> e, string f)
		{
			if (e == null)
			{
				return;
			}

			foreach (var syncFileItem in e.Where(item => string.IsNullOrEmpty(item.SchemaName)))
			{
				GlobalSettings.LogInfo("{0}. Item without SchemaID: {1}/{2}", f,
					syncFileItem.SchemaName, syncFileItem.FileName);
			}
		}

		private void OnVersionChecked(Task<Version> e)
		{
			if (e.IsCanceled || IsDisposed || Disposing)
			{
				return;
			}

			// A faulted check leaves an empty tooltip, because reading Result of a faulted task
			// would throw.
			loginDropDown.ToolTip = e.IsFaulted ? string.Empty : e.Result.ToString();
		}

		private void OnSchemaEnumDownloaded(object sender, UploadDataCompletedEventArgs e)
		{
			if (e.Cancelled || IsDisposed || Disposing)
			{
				return;
			}

			if (e.Error != null)
			{
				XtraMessageBox.Show(ZennoDor.Extenders.OtherExtenders.getExMessage(e.Error),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				SetControlsEnabled(true);
				return;
			}

			SchemaOperationResult operationResult = null;
			try
			{
				// The reply is first read as SharpSerializer XML. If that throws, it is read as
				// JSON into ServerSchemaEnumResult. If both fail, operationResult stays null.
				operationResult = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(
						new MemoryStream(e.Result)) as
					SchemaOperationResult;
			}
			catch
			{
				try
				{
					// The bytes are converted from UTF-8 to the system default code page and then
					// decoded with that same code page.
					string value =
						Encoding.Default.GetString(
							Encoding.Convert(Encoding.UTF8, Encoding.Default, e.Result));
					operationResult = UploadOperation.Serializer.Deserialize(new JsonTextReader(
							new StringReader(value)),
						typeof(ServerSchemaEnumResult)) as SchemaOperationResult;
				}
				catch (Exception ex)
				{
					Trace.WriteLine("SyncWithServer: " + ex.Message);
					GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
						.Resolve<ILogger>().Warn("SyncWithServer: " + ex.Message);
				}
			}

			// Controls are re-enabled on every path after the cancel and error checks, whether or
			// not parsing succeeded.
			SetControlsEnabled(true);
			if (operationResult == null || !operationResult.ok)
			{
				Invoke(new Action(
					() =>
					{
						XtraMessageBox.Show(string.Format(
								str_Error,
								operationResult?.error),
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}));
				return;
			}

			var enumResult = operationResult as ServerSchemaEnumResult;
			if (enumResult != null)
			{
				Invoke(new Action(
					() =>
					{
						moduleLookUp.Properties.DataSource = enumResult.schemes;
						moduleLookUp.Properties.TreeList.RefreshDataSource();
						if (CollectionExtenders.Any(enumResult.schemes))
						{
							((Control)moduleLookUp).Focus();
						}
						else
						{
							((Control)moduleLookUp).Enabled = false;
						}
					}));
				return;
			}

			// A successful result that is not a ServerSchemaEnumResult goes to
			// OnUnexpectedSchemaResult.
			Invoke(new Action(OnUnexpectedSchemaResult));
		}

		private void OnServerInfoLoaded(Task<global::SyncContext> e)
		{
			// Controls are re-enabled before the cancel check, so a cancelled load does not leave
			// the form locked.
			SetControlsEnabled(true);
			if (e.IsCanceled || IsDisposed || Disposing)
			{
				return;
			}

			// serverInfo is refreshed from dataLoader even when the task failed.
			serverInfo = dataLoader.GetServerInfo();
			var exception = e.TaskException();
			if (exception != null)
			{
				XtraMessageBox.Show(string.Format(
						str_Error,
						exception.Message),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			// Files are sorted by name and split by the Optional flag and by whether the name
			// contains "seeyon". For example, a non-optional "x.seeyon" goes only to addedFiles,
			// while an optional one goes to both remoteFiles and addedFiles.
			deviceFileList.SyncFiles = e.Result.SyncFiles.Where(item => !item.Optional).OrderBy(item => item.FileName)
				.Where(item => item.FileName.ToLower(CultureInfo.InvariantCulture)
					.IndexOf("seeyon", StringComparison.OrdinalIgnoreCase) < 0).ToArray();
			remoteFiles.SyncFiles = e.Result.SyncFiles.Where(item => item.Optional).OrderBy(item => item.FileName)
				.ToArray();
			geoFenceFileList.SyncFiles = new SyncFileItem[0];
			addedFiles.SyncFiles = e.Result.SyncFiles.Where(item => item.FileName.ToLower(CultureInfo.InvariantCulture)
					.IndexOf("seeyon", StringComparison.OrdinalIgnoreCase) >= 0)
				.OrderBy(item => item.FileName).ToArray();
			// The connection is recorded only after a load that did not fail.
			SaveRecentConnection();
		}
		private void OnUserNamesLoaded(Task<IEnumerable<string>> e)
		{
			// The list is cleared first, so a fault or an empty reply leaves no stale names and
			// the lookup disabled.
			userItems.Clear();
			if (e.IsFaulted)
			{
				((Control)moduleLookUp).Enabled = false;
				return;
			}

			var array = e.Result.ToArray();
			if (!array.Any())
			{
				((Control)moduleLookUp).Enabled = false;
				return;
			}

			// A typed login the server did not return is put first. For example, typed "bob" and
			// server ["alice"] give bob, alice.
			if (!array.Contains(((Control)loginEdit).Text))
			{
				userItems.Add(new UserItem(((Control)loginEdit).Text));
			}

			userItems.AddRange(array.Select(login => new UserItem(login)));
			moduleLookUp.Properties.TreeList.RefreshDataSource();
			((Control)moduleLookUp).Enabled = true;
			((Control)moduleLookUp).Focus();
		}

		private void OnRecentSelectionChanged(object sender, EventArgs e)
		{
			string login = (string)((ComboBoxEdit)sender).SelectedItem;
			PopulateLoginsForHost(login, includeDependenciesCheck.Checked);
		}

		private void OnAddingRecentItem(object sender, AddingMRUItemEventArgs e)
		{
			// Cancels the MRU add when a stored connection already has the same host.
			if (recentConnections.Any(connection => connection.Host == e.Item as string))
			{
				e.Cancel = true;
			}
		}
		private void OnIncludeDependenciesChanged(object sender, EventArgs e)
		{
			// The geo-fence group is shown only while dependencies are excluded. The lists are
			// then reloaded for the current login.
			var visibility = !((CheckEdit)sender).Checked ? LayoutVisibility.Always : LayoutVisibility.Never;
			((BaseLayoutItem)geoFenceGroup).Visibility = visibility;
			ReloadForHost(((Control)loginEdit).Text, ((CheckEdit)sender).Checked);
		}

		private void OnRecentConnectionPicked(object sender, EventArgs e)
		{
			string login = (string)((ComboBoxEdit)sender).SelectedItem;
			ReloadForHost(login, includeDependenciesCheck.Checked);
		}

		private void OnRecentConnectionRemoved(object sender, EventArgs e)
		{
			// Removal runs only while saving recent connections is turned off. It deletes the
			// form's connection from the storage, the in-memory list and the combo items.
			if (!saveRecentCheck.Checked)
			{
				var recentConnectionInfo = CreateConnectionFromForm();
				ZennoDor.UI.Extenders.RecentStorageExtenders.RemoveValues(recentStorage,
					GetType().FullName,
					recentConnectionInfo,
					true);
				recentConnections.Remove(recentConnectionInfo);
				loginEdit.Properties.Items.Remove(((Control)loginEdit).Text);
			}
		}
		private void OnLookupCloseUp(object sender, CloseUpEventArgs e)
		{
			if (!e.AcceptValue)
			{
				return;
			}

			TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
			// When no module is installed, the basic template path passed to the service is empty.
			var loader = new SchemeSyncService(dataLoader, GlobalSettings.schemesFolder,
				GlobalSettings.olddevicesFolder, GlobalSettings.oldgeoFencesFolder,
				GlobalSettings.olddriversFolder, GlobalSettings.oldtasksFolder,
				GlobalSettings.oldimplementsFolder,
				GlobalSettings.commonDataFolder + "\\" +
				GlobalSettings.DSC.ToString(),
				installedModule != null ? (installedModule.Module as IReporter).GetBasicTemplatePath() : string.Empty,
				GlobalSettings.desktopsFolder, str_Error, this);

			SetControlsEnabled(false);
			// The edit value is refreshed before it is read, so the service receives the value
			// just accepted in the popup.
			treeListLookUpEdit.RefreshEditValue();
			// The continuation is scheduled on the UI synchronization context, so
			// OnServerInfoLoaded can touch the controls directly.
			loader.LoadFileListAsync(((BaseEdit)treeListLookUpEdit).EditValue as string).ContinueWith(
				OnServerInfoLoaded, TaskScheduler.FromCurrentSynchronizationContext());
		}

		private void OnLookupPopupOpening(object sender, CancelEventArgs e)
		{
			TreeListLookUpEdit treeListLookUpEdit = (TreeListLookUpEdit)sender;
			((RepositoryItemPopupBase)treeListLookUpEdit.Properties).PopupFormWidth =
				((Control)treeListLookUpEdit).Width;
		}
		private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
		{
			// Sets the recentStorage field that SaveRecentConnections and
			// OnRecentConnectionRemoved use. Entries are keyed by this form's full type name.
			recentStorage = ZennoDor.UI.Extenders.RecentStorageExtenders.Load(
				GlobalSettings.userDataFolder + "\\RecentStorage.dat");
			return ZennoDor.UI.Extenders.RecentStorageExtenders.GetValues(recentStorage, GetType().FullName);
		}

		private void SaveRecentConnections()
		{
			// Only the connection currently entered on the form is written, and only when saving
			// is checked.
			if (saveRecentCheck.Checked)
			{
				ZennoDor.UI.Extenders.RecentStorageExtenders.SetValues(recentStorage,
					GetType().FullName,
					CreateConnectionFromForm(),
					true);
			}
		}
	}
}
