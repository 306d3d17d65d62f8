/*
 * Manages the online device provider's server loaders and reacts when the host reports settings
 * changes. FireChanges stores the host as Shell, attaches the module to a view (the first panel if
 * it is an OnlineDeviceProviderPanel, otherwise an ElementDataRequester), and decides whether to
 * rebuild. Changed group server sets, or an empty visibility map, queue RefreshServers on the
 * thread pool, while scheme changes carrying DevCom queue LoadServers. StopLoaders announces a
 * snapshot of the loaders, stops each one with RefreshPanel as the callback, and can empty the
 * list. RefreshPanel, SettingsChanged, RefreshServers and ClearCanceledHostsList all read Shell,
 * which FireChanges assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
  public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
  {
    /// <summary>
    /// Listeners on beforeChanged receive an array copied by ToArray, so clearing Loaders
    /// afterwards does not alter what they got. With e true the list is emptied, as Close does, and
    /// with false the stopped loaders stay registered. Thread.Sleep(0) then gives up the rest of
    /// the current time slice.
    /// </summary>
    internal void StopLoaders(bool e)
    {
      LoadersChangedDelegate changedDelegate = this.beforeChanged;
      if (changedDelegate != null)
      {
        LoadersChangedDelegate changedDelegate1 = this.beforeChanged;
        IServerLoader[] array = this.Loaders.ToArray<IServerLoader>();
        changedDelegate1((IEnumerable<IServerLoader>) array);
      }
      foreach (IServerLoader serverLoader in this.Loaders)
        serverLoader.Stop(new Action<IServerLoader>(this.RefreshPanel));
      if (e)
        this.Loaders.Clear();
      Thread.Sleep(0);
    }

    /// <summary>
    /// Resolves the view the same way FireChanges does and asks it to update its state.
    /// </summary>
    internal void RefreshPanel(IServerLoader e)
    {
      ModuleControl[] panels = this.Shell.GetMyPanels();
      IDeviceProviderView view;
      if (panels != null && panels.Any<ModuleControl>() && panels[0] is OnlineDeviceProviderPanel)
        view = panels[0] as OnlineDeviceProviderPanel;
      else
        view = new ElementDataRequester();
      view.UpdateState();
    }

    void GarraTix.IAutoGRAPHModule.FireChanges(
      GarraTix.IZennoDor e,
      SettingsType f,
      ElementType g,
      PrevSettingsDelegates i,
      Guid n)
    {
      this.Shell = (GarraTix.UI.IZennoDor) e;
      ModuleControl[] panels = ((GarraTix.UI.IZennoDor) e).GetMyPanels();
      IDeviceProviderView view;
      if (panels != null && panels.Any<ModuleControl>() && panels[0] is OnlineDeviceProviderPanel)
        view = panels[0] as OnlineDeviceProviderPanel;
      else
        view = new ElementDataRequester();
      // A conversion that yields null falls back to default ModComSettings, so viewMode always has
      // a value to attach with.
      ModComSettings settings = Helpers.To<ModComSettings>((object) e.GetMySettings(SettingsType.ModCom, ElementType.Scheme, new Guid(), InheritType.Inherit));
      if (settings == null)
        settings = new ModComSettings();
      view.Attach(this, (ViewMode) settings.viewMode);
      bool hasVisibility;
      // The map is read under its own lock. An empty map forces the group refresh below even when
      // the server sets are unchanged.
      lock (this.DeviceVisibility)
        hasVisibility = this.DeviceVisibility.Any<KeyValuePair<int, bool>>();
      GroupOrElementInfo[] nodes = e.GetElementNodes(ElementType.Groups, new Guid(), true);
      // For group changes whose flags share any bit with mask 3144, servers are rebuilt when
      // SettingsChanged reports a difference or no visibility is recorded. The early return skips
      // the scheme branch, and otherwise control falls through to it.
      if (g == ElementType.Groups && ((int) f & 3144) != 0)
      {
        if (this.SettingsChanged(i.getMyPrevSettings, i.getPrevElementNodes, (IEnumerable<GroupOrElementInfo>) nodes) || !hasVisibility)
        {
          view.ClearPanels();
          ThreadPool.QueueUserWorkItem(new WaitCallback(this.RefreshServers), (object) nodes);
          return;
        }
      }
      // Only scheme changes that include DevCom and have a non-null node list reach the full load.
      // The panels are cleared first, then LoadServers runs on a pool thread with the nodes as its
      // state.
      if (g != ElementType.Scheme || !f.HasFlag((Enum) SettingsType.DevCom) || nodes == null)
        return;
      view.ClearPanels();
      ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoadServers), (object) nodes);
    }

    /// <summary>
    /// Builds the server sets twice: from the previous nodes with the previous settings getter, and
    /// from the current nodes with Shell's current settings. It returns true on the first
    /// difference, checking counts before an element-wise comparison, first for host end points and
    /// then for data folders. SequenceEqual is order sensitive, so the same servers in a new order
    /// count as a change.
    /// </summary>
    private bool SettingsChanged(
      GetModuleSettings e,
      GetElementNodes f,
      IEnumerable<GroupOrElementInfo> g)
    {
      GetServersFromNodesResult previous = ((IServerInfo) this).GetServersFromNodes((IEnumerable<GroupOrElementInfo>) f(ElementType.Groups, new Guid()), e);
      GetServersFromNodesResult current = ((IServerInfo) this).GetServersFromNodes(g, new GetModuleSettings(((GarraTix.IZennoDor) this.Shell).GetMySettings));
      if (previous.ServerItems.Count<KeyValuePair<HostEndPoint, ServerDeviceItem[]>>() != current.ServerItems.Count<KeyValuePair<HostEndPoint, ServerDeviceItem[]>>())
        return true;
      if (!previous.ServerItems.SequenceEqual<KeyValuePair<HostEndPoint, ServerDeviceItem[]>>(current.ServerItems, new HostEndPointServerDeviceItemEqualityComparer()))
        return true;
      if (previous.DataFolderItems.Count<KeyValuePair<string, ServerDeviceItem[]>>() != current.DataFolderItems.Count<KeyValuePair<string, ServerDeviceItem[]>>())
        return true;
      return !previous.DataFolderItems.SequenceEqual<KeyValuePair<string, ServerDeviceItem[]>>(current.DataFolderItems, new StringServerDeviceItemEqualityComparer());
    }

    /// <summary>
    /// Fetches the current group nodes from Shell and hands them to the overload that takes nodes.
    /// </summary>
    internal void RefreshServers()
    {
      this.RefreshServers(((GarraTix.IZennoDor) this.Shell).GetElementNodes(ElementType.Groups, new Guid(), true));
    }

    /// <summary>
    /// Returns true only if the Canceled map had entries before it was cleared. A null settings
    /// object gives false and clears nothing.
    /// </summary>
    public bool ClearCanceledHostsList()
    {
      bool result = false;
      ModIndViewSettings settings = Helpers.To<ModIndViewSettings>((object) ((GarraTix.IZennoDor) this.Shell).GetMySettings(SettingsType.ModIndView, ElementType.Scheme, new Guid(), InheritType.Inherit));
      if (settings != null)
      {
        result = settings.Canceled.Any<KeyValuePair<string, ModIndSettingUserPass>>();
        settings.Canceled.Clear();
      }
      return result;
    }

    HashSet<Guid> GarraTix.IDeviceProvider.GetReceivingArray(GarraTix.IZennoDor e) => (HashSet<Guid>) null;

    /// <summary>
    /// Handles only group imports whose format string matches. Each of the two hosts falls back to
    /// an alternate key when its first key is missing or blank. Hosts that are blank or equal
    /// either excluded value are dropped, and the kept ones become Version1 end points on the
    /// initial port.
    /// </summary>
    void GarraTix.IAutoGRAPHModule.ImportSettings(
      ElementType e,
      string f,
      Dictionary<string, string> g,
      object i,
      object n,
      ref object p,
      ref object r,
      ref object s,
      ref object x,
      int y)
    {
      if (e != ElementType.Groups)
        return;
      if (f != ResourceStrings.Decrypt("", 58339))
        return;
      string primaryHost;
      g.TryGetValue(ResourceStrings.Decrypt("", 58913), out primaryHost);
      if (string.IsNullOrWhiteSpace(primaryHost))
        g.TryGetValue(ResourceStrings.Decrypt("", 59845), out primaryHost);
      string secondaryHost;
      g.TryGetValue(ResourceStrings.Decrypt("", 57834), out secondaryHost);
      if (string.IsNullOrWhiteSpace(secondaryHost))
        g.TryGetValue(ResourceStrings.Decrypt("", 61841), out secondaryHost);
      List<HostEndPoint> points = new List<HostEndPoint>();
      // n must be an IAutoGRAPHSettings array whose first item is a ModIndSettings. It is read
      // even when no host is found.
      int port = ((ModIndSettings) ((IAutoGRAPHSettings[]) n)[0]).initialPort;
      if (!string.IsNullOrWhiteSpace(primaryHost) && primaryHost != ResourceStrings.Decrypt("", 62750) && primaryHost != ResourceStrings.Decrypt("", 58608))
        points.Add(new HostEndPoint(primaryHost, port, ServerVersion.Version1));
      if (!string.IsNullOrWhiteSpace(secondaryHost) && secondaryHost != ResourceStrings.Decrypt("", 62750) && secondaryHost != ResourceStrings.Decrypt("", 58608))
        points.Add(new HostEndPoint(secondaryHost, port, ServerVersion.Version1));
      if (points.Any<HostEndPoint>())
      {
        // If r is not an array of at least two settings, it is replaced with fresh sort and source
        // settings, so slot 1 is the DataSourceSettings written next. An existing array keeps its
        // other entries.
        if (!(r is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[]) r).Length < 2)
          r = new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() };
        ((DataSourceSettings) ((IAutoGRAPHSettings[]) r)[1]).dataSource = DataSource.Remote;
        ((DataSourceSettings) ((IAutoGRAPHSettings[]) r)[1]).remotePoints = points.ToArray();
      }
      // Without the password key, x is left untouched. Otherwise x gets a one-item DevIndSettings
      // array when it is absent or empty, and slot 0 receives the value.
      if (!g.ContainsKey(ResourceStrings.Decrypt("", 60884)))
        return;
      if (!(x is IAutoGRAPHSettings[]) || ((IAutoGRAPHSettings[]) x).Length < 1)
        x = new IAutoGRAPHSettings[] { new DevIndSettings() };
      ((DevIndSettings) ((IAutoGRAPHSettings[]) x)[0]).password = g[ResourceStrings.Decrypt("", 60884)];
    }

    /// <summary>
    /// This overload ignores its input and leaves every ref argument unchanged.
    /// </summary>
    void GarraTix.IAutoGRAPHModule.ImportSettings(
      ElementType e,
      string f,
      Dictionary<string, Dictionary<string, ElementImportData>> g,
      object i,
      object n,
      ref object p,
      ref object r,
      ref object s,
      ref object x,
      int y)
    {
    }

    /// <summary>
    /// Stops and clears all loaders. The photo panel at index 1 is cleared only when there are more
    /// than two panels and it is a PhotoLoaderPanel.
    /// </summary>
    void GarraTix.IAutoGRAPHModule.Close(GarraTix.IZennoDor element)
    {
      this.StopLoaders(true);
      ModuleControl[] panels = ((GarraTix.UI.IZennoDor) element).GetMyPanels();
      PhotoLoaderPanel photoPanel = panels != null && panels.Length > 2 ? panels[1] as PhotoLoaderPanel : null;
      if (photoPanel != null)
        photoPanel.ClearRequests();
    }

    /// <summary>
    /// Returns null rather than an empty sequence.
    /// </summary>
    IEnumerable<IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(
      GarraTix.IZennoDor element,
      Guid moduleID)
    {
      return (IEnumerable<IAutoGRAPHSettings>) null;
    }
  }
}
