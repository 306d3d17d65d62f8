using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;
using ServerProtocol;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  public partial class OnlineDeviceProvider : global::ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider,
    GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule,
    GarraTix.UI.IServerInfo
  {
    [Translatable]
    public string str_Name = "Online";
    [Translatable]
    public string str_Request = "Request";
    [Translatable]
    public string str_RequestShort = "Req";
    [Translatable]
    public string str_Response = "Response";
    [Translatable]
    public string str_NoNewData = "No New Data";
    [Translatable]
    public string str_Receiving = "Receiving";
    [Translatable]
    public string str_ResponseTry = "Response (Try: {0}/{1})";
    [Translatable]
    public string str_NoDataDir = "Requesting data directory";
    [Translatable]
    public string str_Error = "Error";
    [Translatable]
    public string str_Offline = "Offline";
    [Translatable]
    public string str_Disabled = "Disabled";
    [Translatable]
    public string str_ConnectionError = "Connection Error";
    [Translatable]
    public string str_Stopped = "Stopped";
    [Translatable]
    public string str_RoleName = "Role";
    [Translatable]
    public string str_RoleNotSet = "NOT SET";
    [Translatable]
    public string str_Auth = "Authenticate";
    [Translatable]
    public string str_VersionKnown = "Version {0}";
    [Translatable]
    public string str_VersionUnknown = "Version not known";
    [Translatable]
    public string str_WaitingAndContinue = "Waiting (Continuing in {0})";
    [Translatable]
    public string str_InvalidFile = "Invalid File";
    [Translatable]
    public string str_MB = "MB";
    [Translatable]
    public string str_DEVICES_ARE_LOCKED = "DEVICES ARE LOCKED";
    [Translatable]
    public string str_NoAvailableDevices = "No available devices. Open Settings => Online to add some";

    internal readonly List<IServerLoader> ServerLoaders = new List<IServerLoader>();
    private readonly ISCAccessInfo AccessInfo = new StubAccessInfo();
    private readonly Dictionary<int, bool> HostFlags = new();
    private readonly Dictionary<HostEndPoint, ServerAuthenticateResult> AuthResults = new();

    public OnlineDeviceProvider() { }

#if ONLINE_PROVIDER_MAIN_FOLDERS // another version of the tree (main folders and device groups on the nodes, in no file); the
    // servers are read from the groups' source settings in OnlineDeviceProvider.Servers.cs
    GetServersFromNodesResult GarraTix.UI.IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> items, GetModuleSettings getSettings)
    {
      var comparer = new HostEndPointEqualityComparer();
      getSettings ??= ((GarraTix.IZennoDor)this.Shell).GetMySettings;
      var defaultSettings = new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() };
      var defaultViewSettings = new IAutoGRAPHSettings[] { new DevIndSettings() };

      var available = items.Where(i => !(i.MainFolder == null && i.DeviceGroup == null))
       .Select(i => new GSFN_IntermediateItem(i.MainFolder?.ItemID, i.MainFolder?.Name, i.DeviceGroup?.ItemID, i.MainFolder
       , i.MainFolder != null, i.DeviceGroup != null)).Where(i => i.mainFolderId != null || i.deviceGroupId != null);

      var rem = items.Where(i => i.RemovedItem != null)
        .Select(i => new GSFN_IntermediateItem(i.RemovedItem?.ItemID, null, null, i.RemovedItem, false, false)).Where(i => i.mainFolderId != null);

      var available_ = available.Where(i => i.isMainFolder);
      Dictionary<HostEndPoint, ServerDeviceItem[]> availableMf = available_.GroupBy(i => i.mainFolder.Primary, comparer)
        .ToDictionary(i => i.Key as HostEndPoint, i => (i.Select(i => i.sdi) ?? Enumerable.Empty<ServerDeviceItem>()).ToArray());

      var rem_ = rem.Where(i => i.isMainFolder);
      var remEps = rem_.GroupBy(i => i.mainFolder.Primary, comparer);
      var remMf = remEps.ToDictionary(i => i.Key as HostEndPoint, i => i.Select(i => i.sdi).ToArray());

      foreach (var i in remMf)
      {
        if (!availableMf.ContainsKey(i.Key))
        {
          availableMf.Add(i.Key, i.Value); // still some data could be requested from the removed main folder
        }
      }

      var available__ = available.Where(i => i.isDeviceGroup);
      Dictionary<string, ServerDeviceItem[]> availableDg = available__.GroupBy(i => i.deviceGroupId)
        .ToDictionary(i => i.Key, i => i.Select(i => i.sdi).ToArray());

      var rem__ = rem.Where(i => i.isDeviceGroup);
      var remDgId = rem__.GroupBy(i => i.deviceGroupId);
      Dictionary<string, ServerDeviceItem[]> remDg = remDgId.ToDictionary(i => i.Key, i => (i.Select(i => i.sdi) ?? Enumerable.Empty<ServerDeviceItem>()).ToArray());

      foreach (var i in remDg)
      {
        if (!availableDg.ContainsKey(i.Key))
        {
          availableDg.Add(i.Key, i.Value); // still some data could be requested from the removed device group
        }
      }

      return new GetServersFromNodesResult(availableMf, availableDg);
    }
#endif

    private HostEndPoint GetConnString(HostEndPoint[] childrenList)
    {
      if (!childrenList.Any())
      {
        return null;
      }
      var first = childrenList[0];
      // items after the first one are secondary hosts
      first.Secondary = childrenList.Skip(1).ToArray();
      return first;
    }

    #region Server History

    IEnumerable<HostSetting> GarraTix.UI.IServerInfo.GetServers()
    {
      lock (ServerLoaders) { return ServerLoaders.Select(i => i.GetServerInfo()).Where(i => i != null).ToArray(); }
    }

    IEnumerable<IServerLoader> GarraTix.UI.IServerInfo.GetLoaders()
    {
      lock (ServerLoaders) { return ServerLoaders; }
    }
    #endregion
  }
}
