/*
 * Sends photo and route-status commands to the server that hosts a device, and authenticates a
 * login against a server while keeping an encrypted offline copy of the device list. The two
 * command methods share one lookup: the device's first configured host name is matched against the
 * known servers, and the device serial number comes from the active shell. AuthenticateServer
 * saves a snapshot to a file after each successful login. FallbackToOfflineStore reads that file
 * back when the server cannot be reached, so a user can still get the last known device list.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DataLoader;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;


namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : global::ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, global::GarraTix.UI.IDeviceProvider, global::GarraTix.UI.IServerInfo
    {
        /// <summary>
        /// Sends the photo request for the device's serial number without waiting for it to finish.
        /// It returns silently if the device has no serial number or no server matches its host.
        /// </summary>
        public void PhotoMakeRequest(global::GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType)
        {
            var hostName = GetFirstHostName(deviceGuid);
            var h = GetServers().FirstOrDefault(i => i.Host == hostName);
            var g = activeShell.GetSerialNumber(deviceGuid);
            if (!g.HasValue || h == null)
                return;
            // The loader is built for the server's own protocol version and passed through the
            // proxy provider. If the endpoint is null, nothing is sent.
            var endPoint = ((global::GarraTix.UI.IZennoDor)this.activeShell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(global::ProtocolVersionMapper.mqh(h.Version), h.Host, h.Port, h.Login, h.Password, false), global::GarraTix.ProxyTarget.Server);
            if (endPoint != null)
                endPoint.PhotoMakeAsync(g.Value, CameraNum, CameraType);
        }

        /// <summary>
        /// Uses the same host and serial lookup as PhotoMakeRequest, then forwards the status code
        /// unchanged.
        /// </summary>
        public void SetRouteStatus(global::GarraTix.UI.IZennoDor shellProvider, Guid deviceGuid, int Status)
        {
            var hostName = this.GetFirstHostName(deviceGuid);
            var h = GetServers().FirstOrDefault(i => i.Host == hostName);
            var g = activeShell.GetSerialNumber(deviceGuid);
            if (!g.HasValue || h == null)
                return;
            var endPoint = ((global::GarraTix.UI.IZennoDor)this.activeShell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(global::ProtocolVersionMapper.mqh(h.Version), h.Host, h.Port, h.Login, h.Password, false), global::GarraTix.ProxyTarget.Server);
            if (endPoint != null)
                endPoint.SetRouteStatus(g.Value, Status);
        }

        /// <summary>
        /// Reads only the device's own Server settings, with no inheritance. It takes the first
        /// DataSourceSettings and the first remote point in it, and returns an empty string if any
        /// of these is missing.
        /// </summary>
        private string GetFirstHostName(Guid e)
        {
            var g = this.activeShell.GetMySettings(SettingsType.Server, ElementType.Device, e, InheritType.NoInherit);
            if (g == null || !g.Any())
                return string.Empty;
            var f = g.OfType<DataSourceSettings>().FirstOrDefault();
            if (f == null)
                return string.Empty;
            HostEndPoint[] h = f.remotePoints;
            if (h == null || !h.Any())
                return string.Empty;
            return h[0].hostName;
        }

        /// <summary>
        /// The parameters are the server version, the view that collects messages, the endpoint,
        /// the login, the password and the message label. A failure flag of false means success,
        /// and the third constructor argument marks a result that came from the offline store.
        /// </summary>
        private ServerAuthenticateResult AuthenticateServer(global::DataLoader.ServerVersion e, IDeviceProviderView f, HostEndPoint g, string i, string n, string p)
        {
            try
            {
                // Servers without module support are only checked for credentials. On success they
                // return an empty device set, otherwise the access error code.
                if (e == global::DataLoader.ServerVersion.ModulesNotSupported)
                {
                    var f1 = ScAccessInfo.Authenticate(g.hostName, g.port, i, n);
                    return f1 == ErrorCodes.noError ? new ServerAuthenticateResult(false, new HashSet<int>(), false) : new ServerAuthenticateResult(true, (int)f1, "");
                }
                var endPoint = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(e, g.hostName, g.port, i, n, false), ProxyTarget.Server);
                endPoint.ConnectionTimeout = 5000;
                Exception p1 = null;
                // The device list and the attributes are fetched in parallel. If either task
                // faults, WaitAll throws an AggregateException, which reaches the general catch
                // rather than the DataLoaderException one.
                var task = Task.Factory.StartNew(() => endPoint.GetDeviceListAsync().Result);
                var task1 = Task.Factory.StartNew(() => endPoint.GetMyAttributesAsync().Result);
                Task.WaitAll(task, task1);
                if (p1 != null)
                    throw p1 is AggregateException ? ((AggregateException)p1).Flatten() : p1;
                var i1 = task.Result;
                string i2;

                // If the attributes are null or have no RoleName, the role stays null.
                // SupportRoles below records only whether any attributes came back.
                if (task1.Result == null || !task1.Result.ContainsKey("RoleName"))
                    i2 = null;
                else
                    i2 = task1.Result["RoleName"].Value;

                // The file name is built from the endpoint, user data folder, current scheme GUID
                // and login. FallbackToOfflineStore rebuilds the same name to find this file.
                File.WriteAllBytes(
                    OtherExtenders.getOfflineStoreFileName(g, GlobalSettings.userDataFolder, AppBootstrap.Settings.CurrentScheme.GUID, i),
                    new DeviceListEncryptor().OfflineEncrypt(new DeviceListEncryptor.OfflineData(i, n, i1.Items) { roleName = i2, showSecurity = i1.UserRights.HasFlag(UserRights.canShowSecurity) }));
                // A missing label becomes the endpoint text, plus " [bob]" for login "bob", or the
                // endpoint text alone when the login is empty.
                if (string.IsNullOrEmpty(p))
                    p = (g?.ToString()) + (!string.IsNullOrEmpty(i) ? $" [{i}]" : "");

                f[p].Add(string.Format(this.str_Auth, i1.Items.Count));
                f[p].Add(str_RoleName + " " + (string.IsNullOrEmpty(i2) ? str_RoleNotSet : i2));
                // The version check runs in the background and is not awaited, so its outcome
                // never affects the returned result.
                endPoint.GetServerVersionAsync().ContinueWith(task2 => string.IsNullOrWhiteSpace((task2.Exception as AggregateException)?.Flatten().InnerException?.Message) ? Shell.ProxyProvider.CheckAndFixVersions(endPoint, e, task2.Result) : (task.Exception as AggregateException)?.Flatten().InnerException?.Message);
                // The log entry always records version v110, whatever server version was used.
                Shell.ServerLog(global::GarraTix.UI.ServerLog.Authentication, new HostSetting { Host = g.hostName, Port = g.port, Login = i, Password = n, Version = global::GarraTix.ServerVersion.v110 });
                return new ServerAuthenticateResult(false, i1.Items, false) { RoleName = i2, ShowSecurityTab = i1.UserRights.HasFlag(UserRights.canShowSecurity), SupportRoles = task1.Result != null };
            }
            catch (DataLoaderException e1)
            {
                // Only cancellation falls back to the offline store. Other server errors are shown
                // with their code and return a failure.
                if (e1.ErrorCode == ServerErrorCode.operationCanceled)
                    return FallbackToOfflineStore(e1, f, g, i, n, p);
                var p1 = string.Format(this.str_Error, e1.ErrorCode);
                f[p].Add(p1);
                Shell.ShowPopup(this.str_Name, p1, true);
                return new ServerAuthenticateResult(true, (int)e1.ErrorCode, p1);
            }
            catch (Exception ex)
            {
                return FallbackToOfflineStore(ex, f, g, i, n, p);
            }
        }

        /// <summary>
        /// Writes the error to the view, then tries to rebuild a result from the snapshot saved by
        /// the last successful login with this endpoint and login.
        /// </summary>
        private ServerAuthenticateResult FallbackToOfflineStore(Exception e, IDeviceProviderView f, HostEndPoint g, string i, string n, string p)
        {
            // Unwraps one level, so a fault from WaitAll shows the inner message.
            var y = e as AggregateException;
            if (y != null)
                e = y.InnerException;
            var r = string.Format(this.str_Error, e.Message);
            f[p].Add(r);
            if (AppBootstrap.Settings.CurrentScheme == null)
                return new ServerAuthenticateResult(true, (int)ErrorCodes.noActiveScheme, "");

            var s = OtherExtenders.getOfflineStoreFileName(g, GlobalSettings.userDataFolder, AppBootstrap.Settings.CurrentScheme.GUID, i);
            // If no snapshot exists, the raw error is shown in a popup and the noActiveScheme code
            // is returned.
            if (!File.Exists(s))
            {
                Shell.ShowPopup(this.str_Name, e.Message, true);
                return new ServerAuthenticateResult(true, (int)ErrorCodes.noActiveScheme, r);
            }

            // Decrypts with the same login and password that were used to save the file. A null
            // result counts as a failure.
            var x = new DeviceListEncryptor().OfflineDecrypt(i, n, File.ReadAllBytes(s));
            if (x == null)
                return new ServerAuthenticateResult(true, (int)ErrorCodes.noActiveScheme, r);

            // A successful offline load is reported as an error-style message, while the result is
            // returned as a success flagged offline.
            r = string.Format(str_Error, str_Offline);
            f[p].Add(r);
            Shell.ShowPopup(this.str_Name, g + Environment.NewLine + str_Offline, true);
            return new ServerAuthenticateResult(false, x.deviceList, true) { RoleName = x.roleName, ShowSecurityTab = x.showSecurity };
        }
    }
}
