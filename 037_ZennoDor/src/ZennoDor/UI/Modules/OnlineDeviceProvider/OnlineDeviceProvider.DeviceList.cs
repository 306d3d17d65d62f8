/*
 * Builds device-access information from per-host authentication results and loads a device list
 * from one server. GetDevAccessInfo combines the devices each host reported with devices marked
 * visible in DeviceVisibility, and gives loader tokens only to valid hosts. LoadDeviceList
 * connects through the shell's proxy and requests one data header per device id. It keeps the
 * devices whose request succeeded, writes them encrypted to an offline store file and returns them
 * in a DeviceResult. On failure it logs, shows a popup and returns an error result.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Extenders;
using DataLoader;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using HostSetting = GarraTix.HostSetting;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider;

public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
{
	GarraTix.IDeviceAccessInfo GarraTix.IDeviceProvider.GetDevAccessInfo(GarraTix.IZennoDor shell)
	{
		try
		{
            // Every host in AuthResults gets an entry here, whether or not its result is valid.
            Dictionary<HostEndPoint, HashSet<int>> supportedHosts =
                AuthResults.ToDictionary((KeyValuePair<HostEndPoint, ServerAuthenticateResult> t) => t.Key, (KeyValuePair<HostEndPoint, ServerAuthenticateResult> t) => t.Value.supportedDevices);
            // Union of device ids across all hosts, e.g. host A {1,2} and host B {2,3} give
            // {1,2,3}.
            HashSet<int> supportedDevices = new HashSet<int>(supportedHosts.SelectMany((KeyValuePair<HostEndPoint, HashSet<int>> t) => t.Value).Distinct());
            // Keeps devices marked visible that no host reported; with the example above and
            // visibility {3:true, 4:true, 5:false} this gives {4}. A null DeviceVisibility gives
            // an empty set.
            HashSet<int> hashSet = new HashSet<int>(from t in DeviceVisibility ?? new Dictionary<int, bool>()
                where t.Value && !supportedDevices.Contains(t.Key)
                select t.Key);
            if (hashSet.Any())
            {
                // The leftover visible devices are grouped under one extra endpoint with port 0
                // and an unknown server version.
                supportedHosts.Add(new HostEndPoint("", 0, GarraTix.ServerVersion.Unknown), hashSet);
            }
            // Unlike supportedHosts, only hosts whose result is valid receive a token.
            Dictionary<HostEndPoint, int> hostsKey2Token = (from t in AuthResults
                where t.Value.isValid
                select t).ToDictionary((KeyValuePair<HostEndPoint, ServerAuthenticateResult> t) => t.Key, (KeyValuePair<HostEndPoint, ServerAuthenticateResult> t) => t.Value.loaderToken);
            return new ServerDeviceAccessInfo(supportedHosts, hostsKey2Token, ScAccessInfo);
        }
		catch (Exception ex)
		{
			// Any exception is logged and null is returned, so callers must handle null.
			shell.Logger.LogError("MA_Exception", ex.Message);
			shell.Logger.LogDebug("MA_Exception", ex.StackTrace);
			return null;
		}
	}

	public IEnumerable<HostSetting> GetServers()
	{
		// ToArray captures the sources as they are when called.
		return Loaders.Select((IServerLoader t) => t.source).ToArray();
	}

	public IEnumerable<IServerLoader> GetLoaders()
	{
		return Loaders;
	}

	void GarraTix.IDeviceProvider.InvalidSources(GarraTix.IZennoDor shell, GarraTix.SourceChangeType changeType, Guid sourceId)
	{
	}

	private DeviceResult LoadDeviceList(IDeviceProviderView view, HostEndPoint host, ModIndViewSettings viewSettings, ModIndSettings settings, ServerDeviceItem[] items)
	{
		DeviceResult result;
		IDataLoader dataLoader = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.Unknown, host.hostName, host.port, "", "", false), ProxyTarget.DataLoader);
		try
		{
			dataLoader.ConnectionTimeout = 3000;
            // Items are grouped by devId and only the first of each group is requested. A device
            // id enters the set only if its header response reports Success.
            HashSet<int> supportedDevices =
                new HashSet<int>((from t in dataLoader.GetDataHeader((from t in items
                            group t by t.devId).Select((IGrouping<int, ServerDeviceItem> t) => t.First()).Select((ServerDeviceItem u) => new RequestData(u.devId, u.sn, new RandomDataGenerator(), viewSettings.Ports)))
                 where t.Result.Success
                 select t).Select((ResponseDataHeader t) => t.DeviceID));
			// The file name depends on the host, the user data folder and the current scheme GUID,
			// and each successful load overwrites it.
			System.IO.File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(host, GlobalSettings.userDataFolder, AppBootstrap.Settings.CurrentScheme.GUID, ResourceStrings.Decrypt("", 58000)), new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(ResourceStrings.Decrypt("", 58000), ResourceStrings.Decrypt("", 58000), supportedDevices)
			{
				roleName = "",
				showSecurity = true
            }));
            return result = new DeviceResult
			{
				RoleId = supportedDevices,
				AuthResult = new ServerAuthenticateResult(false, supportedDevices, false)
			};
		}
		catch (Exception ex)
		{
			((GarraTix.IZennoDor)Shell).Logger.LogError(ResourceStrings.Decrypt("", 62668), ResourceStrings.Decrypt("", 58975), ex.Message);
			AppBootstrap.MainWindow.ShowPopup(str_Name, ex.Message, PopupType.Error, null);
            return result = new DeviceResult
			{
				AuthResult = new ServerAuthenticateResult(true, (!(ex is DataLoaderException)) ? 9 : (int)(ex as DataLoaderException).ErrorCode, ex.Message)
            };
        }
	}
}
