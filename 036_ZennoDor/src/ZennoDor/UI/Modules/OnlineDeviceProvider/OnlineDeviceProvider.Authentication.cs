/*
 * Sends device commands to an online device server and logs users in to it, keeping an offline
 * copy of the device list. The photo and route-status requests resolve the device's serial number
 * and first configured host name. They match that host against the known servers and send one call
 * through a proxied data loader. For non-SC versions, authentication loads the device list and a
 * user attribute in parallel, writes them encrypted to a per-point, per-scheme, per-login file,
 * and reports into the output collection under a key. When loading fails, FallbackToOffline reads
 * that same file back to return the cached device list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using GarraTix;
using DataLoader;
using DataSourceSettings = ZennoDor.Modules.OnlineDeviceProvider.DataSourceSettings;
using HostEndPoint = GarraTix.HostEndPoint;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider
	{
		/// <summary>
		/// Does nothing when the device has no serial number, when no server's Host equals the
		/// first configured host name, or when the proxy yields no loader.
		/// </summary>
		public void PhotoMakeRequest(GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
		{
			int? deviceID = ModuleShell.GetSerialNumber(deviceGuid);
			string Host = GetFirstHostName(deviceGuid);
			var server = GetServers().FirstOrDefault(s => s.Host == Host);
			// Both lookups run before either check, so the settings and server list are read even
			// for a device without a serial number.
			if (deviceID == null) return;
			if (server == null) return;

			var dataLoader = ((GarraTix.UI.IZennoDor)ModuleShell).ProxyProvider.AttachProxy(
				DataLoaderFactory.Create(RangeClamp.ToLoaderVersion(server.Version), server.Host, server.Port, server.Login, server.Password, false), ProxyTarget.OnlineDeviceProvider);
			if (dataLoader != null)
				dataLoader.PhotoMakeAsync(deviceID.Value, CameraNum, (ServerProtocol.CameraType)CameraType);
		}

		/// <summary>
		/// Uses the same lookup chain as PhotoMakeRequest; Status is passed to the server
		/// unchanged.
		/// </summary>
		public void SetRouteStatus(GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid, int Status)
		{
			int? deviceID = ModuleShell.GetSerialNumber(deviceGuid);
			string Host = GetFirstHostName(deviceGuid);
			var server = GetServers().FirstOrDefault(s => s.Host == Host);
			if (deviceID == null) return;
			if (server == null) return;

			var dataLoader = ((GarraTix.UI.IZennoDor)ModuleShell).ProxyProvider.AttachProxy(
				DataLoaderFactory.Create(RangeClamp.ToLoaderVersion(server.Version), server.Host, server.Port, server.Login, server.Password, false), ProxyTarget.OnlineDeviceProvider);
			if (dataLoader != null)
				dataLoader.SetRouteStatus(deviceID.Value, Status);
		}

		/// <summary>
		/// Takes the first DataSourceSettings among the device's settings, including inherited
		/// ones, and returns its first remote point's host name; every missing step ends in
		/// string.Empty.
		/// </summary>
		private string GetFirstHostName(Guid deviceGuid)
		{
			var settings = ModuleShell.GetMySettings(SettingsType.OnlineDeviceProvider, ElementType.Device, deviceGuid, InheritType.Inherit);
			if (settings != null && settings.Any())
			{
				var config = settings.FirstOrDefault(s => s is DataSourceSettings) as DataSourceSettings;
				if (config != null && config.remotePoints != null && config.remotePoints.Any())
				{
					return config.remotePoints[0].hostName;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns a failure with an error code and message, a success with the live device list,
		/// or, through FallbackToOffline, a success from the cache with the offline flag set.
		/// </summary>
		private ServerAuthenticateResult AuthenticateAndLoad(DataLoader.ServerVersion version, DataRequester outputCollection, HostEndPoint point, string login, string password, string key)
		{
			Task<GetDeviceListResult> taskGetDeviceListing = null;
			Task<Dictionary<string, UserAttributeValue>> taskLoadConfiguration = null;
			try
			{
				// SC servers get only a credential check: no device list, cache file or output
				// messages are produced.
				if (version == DataLoader.ServerVersion.SC)
				{
					ServerErrorCode result = (ServerErrorCode)AccessInfo.Authenticate(point.hostName, point.port, login, password);
					return result == ServerErrorCode.Success
						? new ServerAuthenticateResult(false, new HashSet<int>(), false)
						: new ServerAuthenticateResult(true, (int)result, ResourceStrings.DecryptString("", 59923));
				}

				IDataLoader dataLoader = Shell.ProxyProvider.AttachProxy(
					DataLoaderFactory.Create(version, point.hostName, point.port, login, password, false), ProxyTarget.OnlineDeviceProvider);

				// Set before either task starts, so both parallel calls use it.
				dataLoader.ConnectionTimeout = 5000;

				Exception error = null;
				// This task catches its own exception into error, so WaitAll does not throw for
				// it. A fault in the attribute task makes WaitAll throw an AggregateException,
				// which reaches the general catch and is unwrapped in FallbackToOffline.
				taskGetDeviceListing = Task.Factory.StartNew(() =>
				{
					try
					{
						return dataLoader.GetDeviceList();
					}
					catch (Exception ex)
					{
						error = ex;
						return null;
					}
				});
				taskLoadConfiguration = Task.Factory.StartNew(() => dataLoader.GetAttrValues(login,
					new[] { "SettingsStorageLocation" }));
				Task.WaitAll(taskGetDeviceListing, taskLoadConfiguration);
				if (error != null)
				{
					// A DataLoaderException is rethrown as is, so its error code reaches the first
					// catch.
					throw error is AggregateException ? ((AggregateException)error).Flatten() : error;
				}

				GetDeviceListResult deviceListResult;
				deviceListResult = taskGetDeviceListing.Result;

				// A null dictionary or a missing key leaves the role null, reported below as
				// str_RoleNotSet.
				string RoleName = taskLoadConfiguration.Result != null && taskLoadConfiguration.Result.ContainsKey("SettingsStorageLocation")
						? taskLoadConfiguration.Result["SettingsStorageLocation"].Value
						: null;

				// Rewritten after each successful load; FallbackToOffline rebuilds this path and
				// decrypts with the same login and password, so both sides must stay in step.
				File.WriteAllBytes(
					OtherExtenders.getOfflineStoreFileName(point, GlobalSettings.userDataFolder, AppBootstrap.AppSettings.CurrentScheme.GUID, login),
					new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(login, password, deviceListResult.Items)
					{ roleName = RoleName, showSecurity = deviceListResult.UserRights.HasFlag(DataLoader.UserRights.Security) }));

				// Without a caller key, one is built from the point's text plus "@login" when a
				// login exists: point text P with login admin gives "P@admin".
				if (String.IsNullOrEmpty(key)) key = "" + point + (!String.IsNullOrEmpty(login) ? $"@{login}" : "");
				outputCollection[key].AddMessage(String.Format(str_Auth, deviceListResult.Items.Count), null);
				outputCollection[key].AddMessage(str_RoleName + ResourceStrings.DecryptString("", 59453) + (String.IsNullOrEmpty(RoleName) ? str_RoleNotSet : RoleName), null);
				// Not awaited; ApplyServerVersion may run after this method has returned.
				dataLoader.GetServerVersionAsync().ContinueWith(versionTask => ApplyServerVersion(versionTask, login, outputCollection, key));
				Shell.ServerLog(GarraTix.ServerLog.AuthSucess, new HostSetting()
				{
					Host = point.hostName,
					Port = point.port,
					Login = login,
					Password = password,
					Version = GarraTix.ServerVersion.New
				});

				// SupportRoles is true whenever the attribute call returned any dictionary, even
				// one without the key.
				return new ServerAuthenticateResult(false, deviceListResult.Items, false)
				{
					RoleName = RoleName,
					ShowSecurityTab = deviceListResult.UserRights.HasFlag(DataLoader.UserRights.Security),
					SupportRoles = taskLoadConfiguration.Result != null
				};
			}
			catch (DataLoaderException dlEx)
			{
				// ServerBehind falls back to the cache like a connection failure; other server
				// codes are reported as failures without reading the cache.
				if (dlEx.ErrorCode == ServerErrorCode.ServerBehind)
				{
					return FallbackToOffline(dlEx, outputCollection, point, login, password, key);
				}
				string str1 = String.Format(str_Error, dlEx.ErrorCode);
				outputCollection[key].AddMessage(str1, null);
				Shell.ShowPopup(str_Name, str1, true);
				return new ServerAuthenticateResult(true, (int)dlEx.ErrorCode, str1);
			}
			catch (Exception ex)
			{
				return FallbackToOffline(ex, outputCollection, point, login, password, key);
			}
		}

		/// <summary>
		/// After reporting the error, returns the cached list only when the file exists and
		/// decrypts to non-null data; otherwise it returns an IncorrectClusterName failure.
		/// </summary>
		private ServerAuthenticateResult FallbackToOffline(Exception exception, DataRequester outputCollection, HostEndPoint point, string login, string password, string key)
		{
			// Only the first inner exception's message is reported.
			if (exception is AggregateException)
				exception = ((AggregateException)exception).InnerException;
			string str = String.Format(str_Error, exception.Message);
			outputCollection[key].AddMessage(str, null);
			// Without a current scheme no cache path can be formed, so it fails with an empty
			// message.
			if (AppBootstrap.AppSettings.CurrentScheme == null) return new ServerAuthenticateResult(true, (int)ErrorCode.IncorrectClusterName, "");
			string OfflineStoreFile = OtherExtenders.getOfflineStoreFileName(point, GlobalSettings.userDataFolder, AppBootstrap.AppSettings.CurrentScheme.GUID, login);
			if (File.Exists(OfflineStoreFile))
			{
				var data = new DeviceListEncryptor().OfflineDecrypt(login, password, File.ReadAllBytes(OfflineStoreFile));
				if (data != null)
				{
					str = String.Format(str_Error, str_Offline);
					outputCollection[key].AddMessage(str, null);
					Shell.ShowPopup(str_Name, $"{point}{Environment.NewLine}{str_Offline}", true);
					return new ServerAuthenticateResult(false, data.deviceList, true) { RoleName = data.roleName, ShowSecurityTab = data.showSecurity };
				}
			}
			else Shell.ShowPopup(str_Name, exception.Message, true);
			// Reached when the file is missing, with a popup shown, and when decryption returns
			// null, with no popup.
			return new ServerAuthenticateResult(true, (int)ErrorCode.IncorrectClusterName, str);
		}
	}
}
