/*
 * Rebuilds the background data loaders for the selected tree elements. It stops any running
 * loaders and splits the selection into server endpoints and data folders. Each server gets a
 * primary loader plus loaders for its secondary endpoints, and a view folder listing its devices.
 * Data folders each get one DeviceServerLoader. Protocol v1 servers go through LoadDeviceList with
 * an empty URL and certificate, while v2 to v4 go through AuthenticateServer and use the URL and
 * certificate it returns. AuthResults and DeviceVisibility are updated under locks, the view's
 * InAuthenticate flag is set around the work, and every loader starts only after all are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DataLoader;
using GarraTix.Extenders;
using HostEndPoint = ZennoDor.Modules.OnlineDeviceProvider.HostEndPoint;
using ServerDeviceItem = ZennoDor.Modules.OnlineDeviceProvider.ServerDeviceItem;
using ModIndSettings = ZennoDor.Modules.OnlineDeviceProvider.ModIndSettings;
using ModIndViewSettings = ZennoDor.Modules.OnlineDeviceProvider.ModIndViewSettings;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Модуль работы с онлайн сервером
    /// </summary>
    public partial class OnlineDeviceProvider : global::ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
    {
        /// <summary>
        /// Запуск загрузчиков данных с серверов и папок данных
        /// </summary>
        /// <param name="e">Выбранные элементы</param>
        private void RefreshServers(GroupOrElementInfo[] e)
        {
            Shell.Logger.LogDebug("Запуск процесса периодического получения данных с серверов {0}. Элементов {1}", ResourceStrings.Decrypt(string.Empty, 60788), e.Count());
            // Loaders from an earlier call are stopped before the new set is built and added to
            // the same Loaders list.
            if (Loaders.Any())
            {
                Shell.Logger.LogDebug("Остановка {0} ранее запущенных. Запросов {1}", ResourceStrings.Decrypt(string.Empty, 60788), Loaders.Count);
                StopLoaders(true);
            }
            // One set of localized texts is shared by every loader created below; the slots are
            // assigned out of order, but each of TextValue1 to TextValue17 is set exactly once.
            var stringResources = new StringResources
            {
                TextValue1 = str_Request,
                TextValue2 = str_Response,
                TextValue3 = str_ResponseTry,
                TextValue4 = str_NoDataDir,
                TextValue7 = str_Disabled,
                TextValue8 = str_Error,
                TextValue9 = str_ConnectionError,
                TextValue11 = str_Auth,
                TextValue6 = str_Receiving,
                TextValue5 = str_RequestShort,
                TextValue10 = str_Stopped,
                TextValue12 = str_NoNewData,
                TextValue13 = str_WaitingAndContinue,
                TextValue14 = str_InvalidFile,
                TextValue15 = str_MB,
                TextValue16 = str_DEVICES_ARE_LOCKED,
                TextValue17 = str_NoAvailableDevices,
            };
            try
            {
                // Turns the selected elements into ServerItems (endpoint to device items) and
                // DataFolderItems (folder key to items); the two loops below consume them in that
                // order.
                var servers = ((GarraTix.UI.IServerInfo)this).GetServersFromNodes(e, Shell.GetMySettings);

                var viewSettings = Shell.GetMySettings(SettingsType.View, ElementType.Folder).To<ModIndViewSettings>();
                var indSettings = Shell.GetMySettings(SettingsType.Module, ElementType.Folder).To<ModIndSettings>();

                var panels = Shell.GetMyPanels();
                // With no panels, or a first panel that is not an OnlineDeviceProviderPanel, an
                // ElementDataRequester is used as the view, so the rest of the method runs the
                // same either way.
                IDeviceProviderView app = panels == null || !panels.Any() || !(panels[0] is OnlineDeviceProviderPanel)
                    ? new ElementDataRequester()
                    : panels[0] as OnlineDeviceProviderPanel;

                // The view shows the authentication phase until InAuthenticate is reset after all
                // loaders have started.
                app.InAuthenticate = true;
                app.UpdateState();
                // Emptied so that endpoints no longer selected keep no auth result; every access
                // to AuthResults in this method takes this lock.
                lock (AuthResults) AuthResults.Clear();
                foreach (var i in servers.ServerItems)
                {
                    Shell.Logger.LogDebug("Подготовка загрузки данных с сервера {0} {1}. Датчиков {2}", ResourceStrings.Decrypt(string.Empty, 60788), i.Key, i.Value.Length);

                    var key = i.Key.version;

                    if (key == GarraTix.ServerVersion.v1)
                    {
                        // RoleId is replaced with an empty set when null, so later code never sees
                        // null there.
                        var st = LoadDeviceList(app, i.Key, viewSettings, indSettings, i.Value);
                        if (st.RoleId == null)
                            st.RoleId = new HashSet<int>();

                        // A v1 primary loader is created with empty URL and certificate strings,
                        // and the proxy is attached as the primary target.
                        var access = Shell.ProxyProvider.AttachProxy(
                            DataLoaderFactory.Create(
                                DataLoader.ServerVersion.v1,
                                i.Key.hostName,
                                i.Key.port,
                                "",
                                "",
                                false),
                            ProxyTarget.PrimaryDataLoader);

                        // The view folder name is the host name followed by a fixed resource
                        // suffix, so it only changes when the host changes.
                        var hostName = i.Key.hostName + ResourceStrings.Decrypt(string.Empty, 57660);

                        // Each secondary endpoint is paired with a new loader and with the items
                        // whose EndPoint equals it. This query is lazy; the ToList below runs it
                        // and creates a loader for every secondary endpoint, including those with
                        // no items.
                        var fs = i.Key.Secondary
                            .Select(v => new Tuple<IDataLoader, ServerDeviceItem[]>(
                                Shell.ProxyProvider.AttachProxy(
                                    DataLoaderFactory.Create(
                                        DataLoader.ServerVersion.v1,
                                        v.hostName,
                                        v.port,
                                        "",
                                        "",
                                        false),
                                    ProxyTarget.SecondaryDataLoader),
                                i.Value.Where(x => v.Equals(x.EndPoint)).ToArray()));
                        // Secondary endpoints with no matching items are dropped. For example,
                        // with secondaries A and B where only A owns items, only A's loader and
                        // items are kept.
                        var nonEmpty = fs.Where(x => x.Item2.Length > 0).ToList();
                        var filteredSecondaryDataLoaders = new List<IDataLoader>();
                        filteredSecondaryDataLoaders.AddRange(nonEmpty.Select(x => x.Item1));
                        var filteredServerDeviceItems = new List<ServerDeviceItem>();
                        filteredServerDeviceItems.AddRange(nonEmpty.Select(x => x.Item2).SelectMany(x => x.ToList()));

                        // The primary goes first, so ServerLoader gets the primary followed by the
                        // non-empty secondaries in their Secondary order.
                        filteredSecondaryDataLoaders.Insert(0, access);

                        var items = i.Value;

                        // Secondary items were taken from i.Value itself, and Union keeps each
                        // item once, so they are not listed twice.
                        items = items.Union(filteredServerDeviceItems.ToArray()).ToArray();

                        // With no items, no loader is made and the host's folder is removed from
                        // the view.
                        if (items.Any())
                        {
                            var folder = app[hostName];
                            // The loader starts offline only when an auth result exists and
                            // reports IsOffline; a null result means online.
                            Loaders.Add(new ServerLoader(hostName, Shell, folder, items, stringResources, st.AuthResult != null && st.AuthResult.IsOffline, indSettings, filteredSecondaryDataLoaders.ToArray()));

                            // One PDeviceItem per distinct top, typed by the first item in its
                            // group. Items with tops 5, 7, 7 give two entries, 5 and 7.
                            var dic = items.GroupBy(v => v.top)
                                .Select(g => new
                                {
                                    x = g.Key,
                                    y = new PDeviceItem(g.First().type, default, falseint, falsebool, true, true, true, falseString, falseStringarray, trueint, true, false, falseuint)
                                })
                                .ToDictionary(k => k.x, v => v.y);
                            folder.SetDeviceItems(dic);
                        }
                        else
                            app.ServerDelete(hostName);

                        lock (AuthResults)
                        {
                            // Insert or overwrite keyed by endpoint; the stored value may be null.
                            if (AuthResults.ContainsKey(i.Key))
                                AuthResults[i.Key] = st.AuthResult;
                            else AuthResults.Add(i.Key, st.AuthResult);
                        }
                        // Visibility is rebuilt as the old keys plus this server's tops, all set
                        // to true, so entries that were false become true. Old {1,2} with tops
                        // {2,3} gives {1:true, 2:true, 3:true}. The dictionary is keyed by the
                        // groups, so x.Key.Key is the original value.
                        lock (DeviceVisibility)
                        {
                            var prev = DeviceVisibility.Keys.ToArray();
                            DeviceVisibility.Clear();

                            var add = prev.Union(i.Value.Select(m => m.top))
                                .GroupBy(v => v)
                                .ToDictionary(k => k, v => true);
                            foreach (var x in add)
                                DeviceVisibility.Add(x.Key.Key, x.Value);
                        }
                    }
                    else if (key >= GarraTix.ServerVersion.v2 && key <= GarraTix.ServerVersion.v4)
                    {
                        // The inclusive v2 to v4 range check relies on the enum order. The
                        // protocol version is mapped to the DataLoader enum before authenticating.
                        var st = AuthenticateServer(ProtocolVersionMapper.ToDataLoaderVersion(key), app, i.Key, viewSettings, string.Empty);
                        if (st.RoleId == null)
                            st.RoleId = new HashSet<int>();

                        // The discovery URL is preferred over the authentication URL, and the
                        // certificate is chosen the same way but independently. Both go to the
                        // primary and every secondary loader.
                        var serverUrl = st.DiscoveryUrl ?? st.AuthenticationUrl;
                        var certificate = st.DiscoveryCertificate ?? st.AuthenticationCertificate;
                        var access = Shell.ProxyProvider.AttachProxy(
                            DataLoaderFactory.Create(
                                ProtocolVersionMapper.ToDataLoaderVersion(key),
                                i.Key.hostName,
                                i.Key.port,
                                serverUrl,
                                certificate,
                                false),
                            ProxyTarget.PrimaryDataLoader);

                        // The folder name combines the endpoint text, resource separators and the
                        // server URL, so the same endpoint reached through different URLs gets
                        // different folders.
                        var hostName = i.Key?.ToString() + ResourceStrings.Decrypt(string.Empty, 60235) + serverUrl + ResourceStrings.Decrypt(string.Empty, 59241);

                        var fs = i.Key.Secondary
                            .Select(v => new Tuple<IDataLoader, ServerDeviceItem[]>(
                                Shell.ProxyProvider.AttachProxy(
                                    DataLoaderFactory.Create(
                                        ProtocolVersionMapper.ToDataLoaderVersion(key),
                                        v.hostName,
                                        v.port,
                                        serverUrl,
                                        certificate,
                                        false),
                                    ProxyTarget.SecondaryDataLoader),
                                i.Value.Where(x => v.Equals(x.EndPoint)).ToArray()));
                        var nonEmpty = fs.Where(x => x.Item2.Length > 0).ToList();
                        var filteredSecondaryDataLoaders = new List<IDataLoader>();
                        filteredSecondaryDataLoaders.AddRange(nonEmpty.Select(x => x.Item1));
                        var filteredServerDeviceItems = new List<ServerDeviceItem>();
                        filteredServerDeviceItems.AddRange(nonEmpty.Select(x => x.Item2).SelectMany(x => x.ToList()));

                        filteredSecondaryDataLoaders.Insert(0, access);

                        // Items on a secondary endpoint are left out here and copied into new
                        // objects with eight fields. The Union below adds back the original items
                        // of non-empty secondaries, so items on a secondary with no loader kept
                        // are left out entirely.
                        var items = i.Value.Where(x => !i.Key.Secondary.Any(v => v.Equals(x.EndPoint)))
                            .Select(v => new ServerDeviceItem
                            {
                                datchik = v.datchik,
                                rate = v.rate,
                                EndPoint = v.EndPoint,
                                top = v.top,
                                types = v.types,
                                prefix = v.prefix,
                                port = v.port,
                                type = v.type,
                            })
                            .ToArray();

                        items = items.Union(filteredServerDeviceItems.ToArray()).ToArray();

                        if (items.Any())
                        {
                            var folder = app[hostName];
                            Loaders.Add(new ServerLoader(hostName, Shell, folder, items, stringResources, st.AuthResult != null && st.AuthResult.IsOffline, indSettings, filteredSecondaryDataLoaders.ToArray()));
                            var dic = items.GroupBy(v => v.top)
                                .Select(g => new
                                {
                                    x = g.Key,
                                    y = new PDeviceItem(g.First().type, default, falseint, falsebool, true, true, true, falseString, falseStringarray, trueint, true, false, falseuint)
                                })
                                .ToDictionary(k => k.x, v => v.y);
                            folder.SetDeviceItems(dic);
                        }
                        else
                            app.ServerDelete(hostName);

                        lock (AuthResults)
                        {
                            if (AuthResults.ContainsKey(i.Key))
                                AuthResults[i.Key] = st.AuthResult;
                            else AuthResults.Add(i.Key, st.AuthResult);
                        }
                        lock (DeviceVisibility)
                        {
                            var prev = DeviceVisibility.Keys.ToArray();
                            DeviceVisibility.Clear();

                            // Unlike v1, visibility here grows by the role ids from
                            // authentication, an empty set when none were returned, rather than by
                            // device tops.
                            var add = prev.Union(st.RoleId)
                                .GroupBy(v => v)
                                .ToDictionary(k => k, v => true);
                            foreach (var x in add)
                                DeviceVisibility.Add(x.Key.Key, x.Value);
                        }
                    }
                }

                // Each data folder key is resolved to an absolute path under the user data folder.
                string localBaseDirectory = Shell.UserDataFolder;
                foreach (var i in servers.DataFolderItems)
                {
                    Shell.Logger.LogDebug("Подготовка загрузки данных с сервера {0} {1}. Датчиков {2}", ResourceStrings.Decrypt(string.Empty, 60788), i.Key, i.Value.Length);
                    var folder = app[i.Key];

                    // A data-folder loader only gets datchik and rate from each item and always
                    // starts with the offline flag false.
                    Loaders.Add(new DeviceServerLoader(
                        i.Key,
                        Shell.GetAbsoluteFileName(localBaseDirectory, i.Key, true),
                        Shell,
                        folder,
                        i.Value.Select(v => new ServerDeviceItem
                        {
                            datchik = v.datchik,
                            rate = v.rate,
                        }).ToArray(),
                        stringResources,
                        false,
                        indSettings));

                    lock (DeviceVisibility)
                    {
                        var prev = DeviceVisibility.Keys.ToArray();
                        DeviceVisibility.Clear();

                        // Data-folder visibility is keyed by datchik rather than top; the merge
                        // works the same as above.
                        var add = prev.Union(i.Value.Select(m => m.datchik))
                            .GroupBy(v => v)
                            .ToDictionary(k => k, v => true);
                        foreach (var x in add)
                            DeviceVisibility.Add(x.Key.Key, x.Value);
                    }
                }

                // Loaders are started only here, after every server and folder has been set up, so
                // none runs while folders are still being assigned.
                foreach (var i in Loaders)
                {
                    Shell.Logger.LogDebug("Старт загрузчика {0} {1}", i, ResourceStrings.Decrypt(string.Empty, 57620));
                    i.Start();
                }

                // Subscribers get a snapshot array, so later changes to Loaders do not affect what
                // they received.
                if (afterChanged != null)
                    afterChanged(Loaders.ToArray());

                app.InAuthenticate = false;
                app.UpdateState();

                Shell.Logger.LogDebug("Остановка процесса периодического получения данных с серверов. Загружено {0}", ResourceStrings.Decrypt(string.Empty, 60788));
                // OnServersRefreshed is run through Shell.InvokeMethod rather than called
                // directly.
                Shell.InvokeMethod(new Action(OnServersRefreshed));
                Shell.Logger.LogDebug("Финальная остановка процесса периодического получения данных с серверов", ResourceStrings.Decrypt(string.Empty, 60788));
            }
            catch (Exception ex)
            {
                // Message and stack trace are logged separately, and the bare throw rethrows the
                // original exception with its stack intact.
                Shell.Logger.LogError("Произошла ошибка {0}", ex.Message);
                Shell.Logger.LogError("Произошла ошибка {0}", ex.StackTrace);
                throw;
            }
        }
    }
}
