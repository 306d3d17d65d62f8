/*
 * Keeps the sync form's recent server connections (host, port, login, password, web flag) in a
 * per-user file keyed by the form's type name, and fills the login, port and password fields from
 * them as the user picks a host or login. It also builds a layered scheme storage over a download
 * folder, loads every scheme from a storage, and saves loaded schemes into the application's
 * scheme storage. LoadRecentConnections sets the shared recentStorage field, so it must run before
 * any save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using GarraTix.Logger;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using DryIoc;

namespace ZennoDor.UI.SyncServer
{
	public partial class SyncWithServer
		: XtraForm
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
		{
			// SaveRecentConnections later writes through this field.
			recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "AGRecentServers.rec");

			return recentStorage.GetValues(GetType().FullName);
		}

		private void SaveRecentConnections()
		{
			// Connections are written to the file only when the user asked to save the password.
			// Otherwise changes stay in the in-memory list.
			if (!SavePasswordCheck.Checked)
				return;

			// Writes only the connection currently on the form, not the whole recentConnections
			// list.
			recentStorage.SetValues(GetType().FullName, CreateConnectionFromForm(), true);
		}

		private void ShowLoginsForHost(string host, bool isWeb)
		{
			if (!recentConnections.Any())
				return;

			var connections = recentConnections.Where(item => item.Host == host).ToArray();
			if (connections.Any())
			{
				LoginEdit.Properties.Items.Clear();
				LoginEdit.Properties.Items.AddRange(
					connections.Select(item => item.Login).Cast<object>().ToArray());
				// Selecting the first login and applying it fills the port and password from the
				// matching saved entry.
				LoginEdit.SelectedIndex = 0;
				ApplyConnection(LoginEdit.Text, isWeb);
			}
			else
			{
				// No saved login for this host, so the fields are cleared and values from the
				// previous host do not linger.
				LoginEdit.Text = null;
				PasswordEdit.Text = null;
				LoginEdit.Properties.Items.Clear();
				LoginEdit.SelectedIndex = -1;
			}
		}

		private void UpdateRecentConnections()
		{
			// Moving the matching entry to index 0 keeps the list ordered most recent first. A new
			// connection is simply inserted at the front.
			var recentConnection = recentConnections.FirstOrDefault(IsMatchingConnection);
			if (recentConnection != null)
				recentConnections.Remove(recentConnection);
			var resentConnectionInfo = CreateConnectionFromForm();
			recentConnections.Insert(0, resentConnectionInfo);

			SaveRecentConnections();
		}

		private RecentConnectionInfo CreateConnectionFromForm() => new RecentConnectionInfo
		{
			Created = DateTime.UtcNow,
			Host = HostEdit.Text, 
			IsWeb = overwriteCheck.Checked, 
			Login = LoginEdit.Text, 
			Password = PasswordEdit.Text, 
			Port = (int) PortEdit.Value
		};

		/// <summary>
		/// Both inner storages share one name generator rooted at the "Quantification" and
		/// "Temporary" subfolders of downloadFolder.
		/// </summary>
		private static ZennoDor.SchemeStorage.LogTimeSchemeStorage CreateSchemeStorage(string downloadFolder)
		{
			var serviceProvider = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			var schemeSerializer = serviceProvider.Resolve<ISchemeSerializer>();
			var schemeNameGenerator = new ManualFullSchemeFileNameGenerator(
					Path.Combine(downloadFolder, "Quantification"),
					Path.Combine(downloadFolder, "Temporary")
				);

			var logger = new ConstPrefixLogger(serviceProvider.Resolve<NLog.ILogger>(), "[SAVE SCHEME] ");
			var elementSerializer = serviceProvider.Resolve<IElementSerializer>();

			var storage = new ZennoDor.SchemeStorage.LogTimeSchemeStorage(logger,
				new SchemeStorageProxy(new CombinedSchemeStorage(logger, new ISchemeStorage[]
				{
					new QuantSchemeStorage(logger, schemeNameGenerator, new FilesSchemeContentStorage(logger, schemeNameGenerator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(schemeNameGenerator)), schemeSerializer, elementSerializer)
					{
						CanSaveToSync = false
					},
					new OldSchemeStorage(logger, serviceProvider.Resolve<GarraTix.IStorage>(), schemeNameGenerator)
				}), schemeNameGenerator));
			return storage;
		}

		private List<SchemeOpeningResult> LoadSchemeResults(ISchemeStorage storage)
		{
			var schemeList = storage.GetSchemes().ToList();

			// Schemes whose Load returns null are dropped, so the result may hold fewer items than
			// schemeList.
			return schemeList.Select(s => storage.Load(s.GUID)).WhereNotNull().ToList(schemeList.Count);
		}

		private bool SaveSchemeResults(List<SchemeOpeningResult> schemeList)
		{
			if (schemeList == null)
				throw new ArgumentNullException(nameof(schemeList));

			var result = true;
			ISchemeStorage storage = AppBootstrap.SchemeStorageService;
			foreach (var scheme in schemeList)
			{
				var guid = scheme.SchemeStore.GUID;
				try
				{
					// Backup failures are swallowed so that the save still runs.
					SchemeBackup.Save(guid, true);
				}
				catch { }

				// result stays true only if every Save succeeds. A failed save does not stop later
				// schemes, and server info is still set for it.
				result &= storage.Save(guid, scheme);

				storage.SetServerInfo(guid, serverInfo);
			}

			return result;
		}


		private void ApplyConnection(string login, bool isWeb)
		{
			// With no saved connections, the current field values are left as they are.
			if (!recentConnections.Any())
				return;

			var host = (string)HostEdit.SelectedItem;
			var connection = recentConnections.FirstOrDefault(item => item.Host == host && item.Login == login && item.IsWeb == isWeb);

			if (connection == null)
			{
				// With no saved entry, the port falls back to 80 for web and 2230 otherwise, the
				// password is cleared and saving is unchecked.
				PortEdit.Value = isWeb ? 80 : 2230;
				PasswordEdit.Text = string.Empty;
				SavePasswordCheck.Checked = false;
				return;
			}

			PortEdit.Value = connection.Port;
			PasswordEdit.Text = connection.Password;
			SavePasswordCheck.Checked = true;
		}
	}
}
