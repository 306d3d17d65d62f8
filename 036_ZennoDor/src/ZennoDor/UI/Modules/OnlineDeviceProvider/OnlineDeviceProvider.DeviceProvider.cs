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
		IDeviceAccessInfo IDeviceProvider.GetDevAccessInfo(IZennoDor e)
		{
			IDeviceAccessInfo muv;
			try
			{
				Dictionary<HostEndPoint, HashSet<int>> mux = AuthResults.ToDictionary((KeyValuePair<HostEndPoint, ServerAuthenticateResult> muw) => muw.Key, (KeyValuePair<HostEndPoint, ServerAuthenticateResult> muw) => muw.Value.Items);
				HashSet<int> muy = new HashSet<int>((from _muz in mux
													 from muz in _muz.Value
													 select muz).Distinct());
				HashSet<int> extraDevices = new HashSet<int>((HostFlags ?? new Dictionary<int, bool>()).Where((KeyValuePair<int, bool> muz) => muz.Value && !muy.Contains(muz.Key)).Select((KeyValuePair<int, bool> muz) => muz.Key));
				if (extraDevices.Any())
				{
					mux.Add(new HostEndPoint("auxiliary_device", 0, GarraTix.ServerVersion.Version_1), extraDevices);
				}
				var mvd = AuthResults.Where((KeyValuePair<HostEndPoint, ServerAuthenticateResult> muw) => muw.Value.Items.Count > 0).ToDictionary((KeyValuePair<HostEndPoint, ServerAuthenticateResult> muw) => muw.Key, (KeyValuePair<HostEndPoint, ServerAuthenticateResult> muw) => muw.Value.Items.Count);
				muv = new ServerDeviceAccessInfo(mux, mvd, AccessInfo);
			}
			catch (Exception mep)
			{
				e.Logger.LogError("Error occured while preparing device access information", mep.Message);
				e.Logger.LogDebug("Full exception info: ", mep.StackTrace);
				muv = null;
			}
			return muv;
		}
		/// <summary>
		/// Gets available servers.
		/// </summary>
		/// <returns>Servers.</returns>
		public IEnumerable<HostSetting> GetServers()
		{
			return ServerLoaders.Select((IServerLoader muw) => muw.GetServerInfo()).ToArray();
		}
		/// <summary>
		/// Gets server loaders.
		/// </summary>
		/// <returns>Loaders.</returns>
		public IEnumerable<IServerLoader> GetLoaders()
		{
			return ServerLoaders;
		}

		void IDeviceProvider.InvalidSources(IZennoDor e, SourceChangeType f, Guid g) { }

		/// <summary>
		/// Asks the server which of its devices are accessible and stores them for offline use.
		/// </summary>
		/// <param name="e">Data requester.</param>
		/// <param name="f">End point.</param>
		/// <param name="g">Model indication view settings.</param>
		/// <param name="i">Model indication settings.</param>
		/// <param name="n">Server devices.</param>
		/// <returns>Accessible devices and authentication result.</returns>
		private DeviceLoadResult SyncServerDevices(DataRequester e, HostEndPoint f, ModIndViewSettings g, ModIndSettings i, ServerDeviceItem[] n)
		{
			DeviceLoadResult s;
			IDataLoader mvf = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.Version_1, f.hostName, f.port, "", "", false), ProxyTarget.AccessRights);
			try
			{
				mvf.ConnectionTimeout = 3000;
				IEnumerable<ResponseDataHeader> datasHeaders =
					mvf.GetDataHeader(n.GroupBy(device => device.Serial)
						.Select(x => x.First())
						.Select(device =>
							mvf.CreateRequest(device.Serial, device.Password ?? "", "", 0, null))).Where(muy => muy.IsSuccess);
				var mvh = new HashSet<int>(datasHeaders.Select(muy => muy.ID));
				File.WriteAllBytes(OtherExtenders.getOfflineStoreFileName(f, GlobalSettings.userDataFolder, AppBootstrap.AppSettings.CurrentScheme.GUID, str_Name), new DeviceListEncryptor().OfflineEncrypt(new OfflineData(str_Name, str_Name, mvh)
				{
					roleName = "",
					showSecurity = true
				}));
				s = new DeviceLoadResult
				{
					AccessibleDevices = mvh,
					AuthResult = new ServerAuthenticateResult(false, mvh, false)
				};
			}
			catch (Exception mep)
			{
				Shell.Logger.LogError("AutoGRAPH.UI.Modules.DeviceDataHandler.OnlineDeviceProvider.SendQuery", this.str_Name + ": ", mep.Message);
				AppBootstrap.MainWindow.ShowPopup(this.str_Name, mep.Message, PopupType.Error, null);
				s = new DeviceLoadResult
				{
					AuthResult = new ServerAuthenticateResult(true, mep is DataLoaderException loaderException ? (int)loaderException.ErrorCode : 9, mep.Message)
				};
			}
			return s;
		}
	}
}
