/*
 * Builds device access data for an online device provider. GetDevAccessInfo merges the serials
 * each server authorized in AuthResults with serials flagged true in HostFlags, and places those
 * extras under a synthetic "auxiliary_device" endpoint. SyncServerDevices asks one server about
 * each unique serial and keeps the ones whose request succeeds. It writes that set to an encrypted
 * offline file and returns it with an authentication result. GetServers and GetLoaders expose
 * ServerLoaders.
 */
using DataLoader;
using ZennoDor.Modules.OnlineDeviceProvider;
using GarraTix;
using ZennoDor.UI.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using ZennoDor.Classes;
using static ZennoDor.Classes.DeviceListEncryptor;
using System.IO;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	/// <summary>
	/// Provider for online devices. Its list is consist with servers' data.
	/// </summary>
	public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, IDeviceProvider, GarraTix.UI.IDeviceProvider
	{
		/// <summary>
		/// Any exception is logged and turns the result into null, so callers must handle a null
		/// access info.
		/// </summary>
		IDeviceAccessInfo IDeviceProvider.GetDevAccessInfo(IZennoDor shell)
		{
			IDeviceAccessInfo accessInfo;
			try
			{
				Dictionary<HostEndPoint, HashSet<int>> devicesByServer = AuthResults.ToDictionary((KeyValuePair<HostEndPoint, ServerAuthenticateResult> result) => result.Key, (KeyValuePair<HostEndPoint, ServerAuthenticateResult> result) => result.Value.Items);
				HashSet<int> authorizedDevices = new HashSet<int>((from server in devicesByServer
													 from serial in server.Value
													 select serial).Distinct());
				// Null HostFlags acts as empty. A serial counts only if its flag is true and no
				// server authorized it. Example: authorized {5, 7} and flags {5: true, 9: true,
				// 11: false} give extras {9}.
				HashSet<int> extraDevices = new HashSet<int>((HostFlags ?? new Dictionary<int, bool>()).Where((KeyValuePair<int, bool> flag) => flag.Value && !authorizedDevices.Contains(flag.Key)).Select((KeyValuePair<int, bool> flag) => flag.Key));
				if (extraDevices.Any())
				{
					devicesByServer.Add(new HostEndPoint("auxiliary_device", 0, GarraTix.ServerVersion.Version_1), extraDevices);
				}
				// Servers with no items are left out of the counts but stay in devicesByServer
				// with an empty set.
				var deviceCounts = AuthResults.Where((KeyValuePair<HostEndPoint, ServerAuthenticateResult> result) => result.Value.Items.Count > 0).ToDictionary((KeyValuePair<HostEndPoint, ServerAuthenticateResult> result) => result.Key, (KeyValuePair<HostEndPoint, ServerAuthenticateResult> result) => result.Value.Items.Count);
				accessInfo = new ServerDeviceAccessInfo(devicesByServer, deviceCounts, AccessInfo);
			}
			catch (Exception ex)
			{
				shell.Logger.LogError("Error occured while preparing device access information", ex.Message);
				shell.Logger.LogDebug("Full exception info: ", ex.StackTrace);
				accessInfo = null;
			}
			return accessInfo;
		}
		/// <summary>
		/// Gets available servers.
		/// </summary>
		/// <returns>Servers.</returns>
		public IEnumerable<HostSetting> GetServers()
		{
			// ToArray calls GetServerInfo on every loader at once rather than lazily.
			return ServerLoaders.Select((IServerLoader loader) => loader.GetServerInfo()).ToArray();
		}
		/// <summary>
		/// Gets server loaders.
		/// </summary>
		/// <returns>Loaders.</returns>
		public IEnumerable<IServerLoader> GetLoaders()
		{
			return ServerLoaders;
		}

		/// <summary>
		/// Source changes need no handling here, so this does nothing.
		/// </summary>
		void IDeviceProvider.InvalidSources(IZennoDor shell, SourceChangeType changeType, Guid sourceGuid) { }

		/// <summary>
		/// Asks the server which of its devices are accessible and stores them for offline use.
		/// </summary>
		/// <param name="requester">Data requester.</param>
		/// <param name="endPoint">End point.</param>
		/// <param name="viewSettings">Model indication view settings.</param>
		/// <param name="deviceSettings">Model indication settings.</param>
		/// <param name="devices">Server devices.</param>
		/// <returns>Accessible devices and authentication result.</returns>
		private DeviceLoadResult SyncServerDevices(DataRequester requester, HostEndPoint endPoint, ModIndViewSettings viewSettings, ModIndSettings deviceSettings, ServerDeviceItem[] devices)
		{
			DeviceLoadResult result;
			// The loader points at this endpoint's host and port and is wrapped by the proxy
			// provider for access-rights traffic.
			IDataLoader dataLoader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.Version_1, endPoint.hostName, endPoint.port, "", "", false), ProxyTarget.AccessRights);
			try
			{
				// The timeout is set before any request is sent.
				dataLoader.ConnectionTimeout = 3000;
				// Grouping by Serial keeps the first device of each serial, so each serial is
				// requested once. A null password is sent as an empty string, and only successful
				// headers are kept.
				IEnumerable<ResponseDataHeader> datasHeaders =
					dataLoader.GetDataHeader(devices.GroupBy(device => device.Serial)
						.Select(x => x.First())
						.Select(device =>
							dataLoader.CreateRequest(device.Serial, device.Password ?? "", "", 0, null))).Where(header => header.IsSuccess);
				// The lazy header query runs here, and the IDs of successful headers form the
				// accessible set.
				var accessibleDevices = new HashSet<int>(datasHeaders.Select(header => header.ID));
				// The file name comes from the endpoint, user data folder, current scheme GUID and
				// provider name, and each sync overwrites it. A failed write lands in the catch
				// block even though the query succeeded.
				File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(endPoint, GlobalSettings.userDataFolder, AppBootstrap.AppSettings.CurrentScheme.GUID, str_Name), new DeviceListEncryptor().OfflineEncrypt(new OfflineData(str_Name, str_Name, accessibleDevices)
				{
					roleName = "",
					showSecurity = true
				}));
				result = new DeviceLoadResult
				{
					AccessibleDevices = accessibleDevices,
					AuthResult = new ServerAuthenticateResult(false, accessibleDevices, false)
				};
			}
			catch (Exception ex)
			{
				Shell.Logger.LogError("AutoGRAPH.UI.Modules.DeviceDataHandler.OnlineDeviceProvider.SendQuery", this.str_Name + ": ", ex.Message);
				AppBootstrap.MainWindow.ShowPopup(this.str_Name, ex.Message, PopupType.Error, null);
				result = new DeviceLoadResult
				{
					AuthResult = new ServerAuthenticateResult(true, ex is DataLoaderException loaderException ? (int)loaderException.ErrorCode : 9, ex.Message)
				};
			}
			return result;
		}
	}
}
