/*
 * Rebuilds the device provider's set of server loaders from a tree of selected groups. Existing
 * loaders are stopped first. Then each resolved server endpoint, Legacy or Online, gets one
 * OnlineDeviceLoader that also carries its secondary endpoints, and each local address item gets
 * an OnlineServerLoader. AuthResults and HostFlags are shared state updated under locks while the
 * loaders are built. All loaders start only after every one has been created, after which
 * afterChanged is raised and the sources are invalidated.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;

using DataLoader;
using BrariNo.SystemConfiguration;
using COMMON = BrariNo.SystemConfiguration;

using ServerProtocol;

using PDeviceItem = ZennoDor.UI.Modules.OnlineDeviceProvider.PDeviceItem;
using System.Runtime;
using DryIoc;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider:ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, IServerInfo
    {
        private void LoadServersFromNodes(GroupOrElementInfo[] groups)
        {
            Shell.Logger.LogDebug("OnlineDeviceProvider.LoadServers start{0}groups:{1}", LogSeparator, groups.Count());
            // The count is logged only when old loaders exist, so an initial load logs just the
            // group count.
            if (ServerLoaders.Any())
                Shell.Logger.LogDebug("OnlineDeviceProvider.LoadServers{0}loaders.count:{1}", LogSeparator, ServerLoaders.Count);

            // Old loaders are stopped before new ones are added to the same ServerLoaders
            // collection, so a reload does not leave earlier loaders running next to their
            // replacements.
            if (ServerLoaders.Any())
                StopAllLoaders(true);

            // One set of status texts is built per load and shared by every loader created below.
            DeviceFieldSet c = new()
            {
                DeviceText01 = str_Request,
                DeviceText02 = str_Response,
                DeviceText03 = str_ResponseTry,

                DeviceText04 = str_NoDataDir,
                DeviceText07 = str_Disabled,
                DeviceText08 = str_Error,
                DeviceText09 = str_ConnectionError,
                DeviceText11 = str_Auth,

                DeviceText06 = str_Receiving,
                DeviceText05 = str_RequestShort,
                DeviceText10 = str_Stopped,
                DeviceText12 = str_NoNewData,
                DeviceText13 = str_WaitingAndContinue,
                DeviceText14 = str_InvalidFile,
                DeviceText15 = str_MB,
                DeviceText16 = str_DEVICES_ARE_LOCKED,
                DeviceText17 = str_NoAvailableDevices
            };

            try
            {
                GetServersFromNodesResult sNodes = ((IServerInfo)this).GetServersFromNodes(groups, Shell.GetMySettings);

                var viewSettings = GarraTix.Extenders.SettingsExtenders.To<ModIndViewSettings>(
                    Shell.GetMySettings(SettingsType.ViewSettings, ElementType.Module, Guid.Empty, InheritType.Inherit));
                var deviceSettings = GarraTix.Extenders.SettingsExtenders.To<ModIndSettings>(
                    Shell.GetMySettings(SettingsType.Individual, ElementType.Module, Guid.Empty, InheritType.Inherit));

                var panels = Shell.GetMyPanels();

                // The first panel is used only if it is an OnlineDeviceProviderPanel; otherwise a
                // DefaultDataRequester stands in, so the code below never works on a null control.
                DataRequester myModuleControl = panels != null && panels.Any() && panels[0] is OnlineDeviceProviderPanel panel
                    ? panel
                    : new DefaultDataRequester();

                // The control is flagged as authenticating for the whole build, and the flag is
                // cleared only after the loaders are started.
                myModuleControl.InAuthenticate = true;
                myModuleControl.UpdateState();

                // Results from a previous load are cleared, so only servers in this call get an
                // entry, keyed by endpoint.
                lock (AuthResults) AuthResults.Clear();

                foreach (var server in sNodes.ServerItems)
                {
                    Shell.Logger.LogDebug("OnlineDeviceProvider.LoadServers CreateNodes{0} dir: {1}, count: {2}", LogSeparator, server.Key, server.Value.Length);

                    var key = server.Key.version;

                    if (key == GarraTix.ServerVersion.Legacy)
                    {
                        // Legacy servers are synced without credentials, and their loaders are
                        // created with empty user and password.
                        var syncRes = SyncServerDevices(myModuleControl, server.Key, viewSettings, deviceSettings, server.Value);

                        // A null result is replaced with an empty set, so later code always gets a
                        // collection.
                        if (syncRes.Result is null)
                            syncRes.Result = new HashSet<int>();

                        var proxy = Shell.ProxyProvider.AttachProxy(
                            DataLoaderFactory.Create(default(DataLoader.ServerVersion), server.Key.hostName, server.Key.port, "", "", false), ProxyTarget.Server);

                        // The control key for a Legacy server is the host name alone plus the
                        // separator, so it has no port or password in it.
                        var serverName = server.Key.hostName + NETPATHSEPARATOR;

                        // Secondary endpoints are kept only when the node result also lists
                        // devices for them. For example, two secondaries of which one has items
                        // give one extra loader and that endpoint's devices.
                        var tt = server.Key.Secondary.Select(p => new Tuple<IDataLoader, ServerDeviceItem[]>(
                                DataLoaderFactory.Create(default(DataLoader.ServerVersion), p.hostName, p.port, "", "", false),
                                sNodes.ServerItems.GetValueOrDefault(new HostEndPoint(p.hostName, p.port)))).Where(t => t.Item2 is not null).ToList();

                        var otherServers = new List<IDataLoader>();
                        otherServers.AddRange(tt.Select(t => t.Item1));

                        var other = new List<ServerDeviceItem>();
                        other.AddRange(tt.Select(t => t.Item2).SelectMany(t => t).ToList());

                        // The proxied primary loader is inserted at index 0, so the loader array
                        // always starts with the primary, followed by the secondaries in their
                        // listed order.
                        otherServers.Insert(0, proxy);

                        var sDevices = server.Value;

                        // Union drops devices that are equal by default equality, so a device
                        // listed by both the primary and a secondary is passed once.
                        sDevices = sDevices.Union(other.ToArray()).ToArray();

                        if (sDevices.Any())
                        {
                            // The indexer on the control gives the per-server entry that the
                            // loader reports into.
                            var ip = myModuleControl[serverName];

                            ServerLoaders.Add(new OnlineDeviceLoader(serverName, Shell, ip, sDevices, c, syncRes.AuthResult?.IsOffline == true, deviceSettings,
                                otherServers.ToArray()));

                            // Devices are grouped by Serial. Two items with the same serial end up
                            // in one array under that key.
                            ip.ServerDevicesAllowAllNames(sDevices.GroupBy(d => d.Serial).ToDictionary(g => g.Key, g => g.ToArray()));
                        }
                        else
                            myModuleControl.ServerDelete(serverName);

                        lock (AuthResults)
                            AuthResults[server.Key] = syncRes.AuthResult;

                        // HostFlags is rebuilt as the union of its existing keys and this server's
                        // serials, so flags build up across all servers in the loop.
                        lock (HostFlags)
                        {
                            var keys = HostFlags.Keys.ToArray();
                            HostFlags.Clear();

                            foreach (var vv in keys.Union(server.Value.Select(dn => dn.Serial)).GroupBy(o => o).ToDictionary(o => o, o => o.Count() > 1))
                                HostFlags.Add(vv.Key.Key, vv.Value);
                        }
                    }
                    else if (key == GarraTix.ServerVersion.Online)
                    {
                        // For Online servers, access is created first, and it supplies the result
                        // set, the passwords and the auth state used below.
                        var serverRes = CreateAccess(RangeClamp.ToLoaderVersion(server.Key), myModuleControl, server.Key, viewSettings, string.Empty);

                        if (serverRes.Result is null)
                            serverRes.Result = new HashSet<int>();

                        var psw = serverRes.ProgrammPsw;

                        // The programm password is preferred, and the expert password is used only
                        // when it is null.
                        if (psw is null)
                            psw = serverRes.ExpertPsw;

                        var proxy = Shell.ProxyProvider.AttachProxy(
                            DataLoaderFactory.Create(RangeClamp.ToLoaderVersion(server.Key), server.Key.hostName, server.Key.port, psw, serverRes.UserPsw ?? serverRes.ExpertUserPsw, false), ProxyTarget.Server);

                        // The Online control key joins the endpoint text and the chosen password
                        // with the separator. A different password therefore gives a different
                        // entry.
                        var fullServerName = server.Key?.ToString() + NETPATHSEPARATOR + psw + NETPATHSEPARATOR;

                        // Secondary loaders use the same loader version and password as the
                        // primary.
                        var tt = server.Key.Secondary.Select(p => new Tuple<IDataLoader, ServerDeviceItem[]>(
                                DataLoaderFactory.Create(RangeClamp.ToLoaderVersion(server.Key), p.hostName, p.port, psw, serverRes.UserPsw),
                                sNodes.ServerItems.GetValueOrDefault(new HostEndPoint(p.hostName, p.port)))).Where(t => t.Item2 is not null).ToList();

                        var otherServers = new List<IDataLoader>();
                        otherServers.AddRange(tt.Select(t => t.Item1));

                        var other = new List<ServerDeviceItem>();
                        other.AddRange(tt.Select(t => t.Item2).SelectMany(t => t).ToList());

                        otherServers.Insert(0, proxy);

                        var sDevices = server.Value;

                        sDevices = sDevices.Union(other.ToArray()).ToArray();

                        if (sDevices.Any())
                        {
                            var ip = myModuleControl[fullServerName];

                            ServerLoaders.Add(new OnlineDeviceLoader(fullServerName, Shell, ip, sDevices, c, serverRes.AuthResult?.IsOffline == true, deviceSettings,
                                otherServers.ToArray()));

                            ip.ServerDevicesAllowAllNames(sDevices.GroupBy(d => d.Serial).ToDictionary(g => g.Key, g => g.ToArray()));
                        }
                        else
                            myModuleControl.ServerDelete(fullServerName);

                        lock (AuthResults)
                            AuthResults[server.Key] = serverRes.AuthResult;

                        lock (HostFlags)
                        {
                            var keys = HostFlags.Keys.ToArray();
                            HostFlags.Clear();

                            // Unlike the Legacy branch, the flags here are merged from the access
                            // result set rather than from device serials.
                            foreach (var vv in keys.Union(serverRes.Result).GroupBy(o => o).ToDictionary(o => o, o => o.Count() > 1))
                                HostFlags.Add(vv.Key.Key, vv.Value);
                        }
                    }
                }

                var userDataFolder = Shell.UserDataFolder;

                //new server group Local
                foreach (var df in sNodes.AddressItems)
                {
                    Shell.Logger.LogDebug("OnlineDeviceProvider.LoadServers CreateNodes{0} dir: {1}, count: {2}", LogSeparator, df.Key, df.Value.Length);

                    // Local address items are keyed by their address string in the control, just
                    // like the server names above.
                    var folderLoader = myModuleControl[df.Key];

                    // The address is resolved to an absolute path under the user data folder.
                    // These loaders are always created with the offline flag set to false.
                    ServerLoaders.Add(
                        new OnlineServerLoader(df.Key, Shell.GetAbsoluteFileName(userDataFolder, df.Key, true), Shell, folderLoader, df.Value, c,
                            false, deviceSettings));

                    // The same flag merge as for servers is used, so local serials join the shared
                    // HostFlags.
                    lock (HostFlags)
                    {
                        var keys = HostFlags.Keys.ToArray();
                        HostFlags.Clear();

                        foreach (var vv in keys.Union(df.Value.Select(dn => dn.Serial)).GroupBy(o => o).ToDictionary(o => o, o => o.Count() > 1))
                            HostFlags.Add(vv.Key.Key, vv.Value);
                    }
                }

                // Loaders start only after every server and address loader exists, so none of them
                // starts while the collection is still being filled.
                foreach (var loader in ServerLoaders)
                {
                    Shell.Logger.LogDebug("OnlineDeviceProvider.Start loader: {0}", loader);
                    loader.Start();
                }

                // Listeners get a copy of the loader array, not the live collection.
                afterChanged?.Invoke(ServerLoaders.ToArray());

                myModuleControl.InAuthenticate = false;
                myModuleControl.UpdateState();

                Shell.Logger.LogDebug("OnlineDeviceProvider.LoadServers loaders started{0}", LogSeparator);

                // InvalidateSources is run through Shell.InvokeMethod, not called directly.
                Shell.InvokeMethod(new Action(InvalidateSources));

                Shell.Logger.LogDebug("OnlineDeviceProvider.LoadServers end{0}", LogSeparator);
            }
            catch (Exception ex)
            {
                Shell.Logger.LogError("OnlineDeviceProvider.LoadServers error: {0}", ex.Message);
                Shell.Logger.LogError("OnlineDeviceProvider.LoadServers error: {0}", ex.StackTrace);
                // The error is logged with its message and stack trace, then rethrown with its
                // original stack.
                throw;
            }
        }
    }
}
