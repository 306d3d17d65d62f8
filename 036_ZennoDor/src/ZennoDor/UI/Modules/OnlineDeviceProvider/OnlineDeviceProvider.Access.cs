using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider
    {
        // between a server's name and its log-on in a loader's key
        private const string NETPATHSEPARATOR = "\\";

        // A new server's log-on (LoadServersFromNodes): the user and password saved for the host (the module's option
        // sheet keeps them by host), else, and after a refusal, the log-on dialog (LoginDialogContext) until the server
        // takes one or the user cancels (the host is then left out until the list of canceled hosts is cleared).
        private DeviceLoadResult CreateAccess(DataLoader.ServerVersion version, DataRequester view, HostEndPoint point, ModIndViewSettings viewSettings, string key)
        {
            viewSettings ??= new ModIndViewSettings();
            viewSettings.Saved ??= new SortedDictionary<string, ModIndSettingUserPass>();
            viewSettings.Saved.TryGetValue(point.hostName, out ModIndSettingUserPass saved);
            string login = saved?.User;
            string password = saved?.Pass;
            ServerAuthenticateResult result = string.IsNullOrEmpty(login) ? null : AuthenticateAndLoad(version, view, point, login, password, key);
            while ((result == null || result.AuthRequired) && !viewSettings.Canceled.ContainsKey(point.hostName))
            {
                var dialog = new LoginDialogContext { Owner = this, AuthenticateResult = result, LoginForm = new OnlineDeviceProviderLogin() };
                dialog.LoginForm.txSERVER.Text = point.ToString();
                dialog.LoginForm.txLOGIN.Text = login ?? "";
                if (dialog.ShowLoginDialog() != DialogResult.OK)
                {
                    viewSettings.Canceled[point.hostName] = new ModIndSettingUserPass { User = login };
                    break;
                }
                login = dialog.LoginForm.txLOGIN.Text;
                password = dialog.LoginForm.txPASS.Text;
                if (dialog.LoginForm.ceSAVEME.Checked)
                    viewSettings.Saved[point.hostName] = new ModIndSettingUserPass { User = login, Pass = password, SavedPass = true };
                result = AuthenticateAndLoad(version, view, point, login, password, key);
            }
            return new DeviceLoadResult
            {
                AuthResult = result,
                Result = result != null && !result.AuthRequired ? new HashSet<int>(result.Items ?? Enumerable.Empty<int>()) : null,
                ProgrammPsw = login,
                UserPsw = password
            };
        }

        // the server's version in the loader's log, once the server has told it
        private void ApplyServerVersion(Task<Version> versionTask, string login, DataRequester view, string key)
        {
            bool known = versionTask.Status == TaskStatus.RanToCompletion && versionTask.Result != null;
            view[key].AddMessage(known ? string.Format(str_VersionKnown, versionTask.Result) : str_VersionUnknown, null);
        }

        // whether the scheme's servers or data folders, or their devices, changed from the previous settings and groups
        // (the loaders are then made again)
        private bool ElementNodesChanged(GetModuleSettings previousSettings, GetElementNodes previousNodes, IEnumerable<GroupOrElementInfo> nodes)
        {
            GetServersFromNodesResult previous = ((GarraTix.UI.IServerInfo)this).GetServersFromNodes(previousNodes(ElementType.Device, Guid.Empty), previousSettings);
            GetServersFromNodesResult current = ((GarraTix.UI.IServerInfo)this).GetServersFromNodes(nodes, Shell.GetMySettings);
            return !SameDevices(previous.ServerItems, current.ServerItems) || !SameDevices(previous.AddressItems, current.AddressItems);
        }

        private static bool SameDevices<T>(Dictionary<T, ServerDeviceItem[]> a, Dictionary<T, ServerDeviceItem[]> b)
            => a.Count == b.Count && a.All(p => b.TryGetValue(p.Key, out ServerDeviceItem[] other)
                && p.Value.Select(d => d.Serial).OrderBy(s => s).SequenceEqual(other.Select(d => d.Serial).OrderBy(s => s)));
    }

    // the log-on's failure when no scheme is open to keep the server's devices for (the log-on's other failures give the
    // server's code)
    internal enum ErrorCode
    {
        IncorrectClusterName = DataLoader.ServerErrorCode.UnknownError
    }

    internal static class OnlineDeviceProviderExtenders
    {
        // a server's devices, by serial number, as the rows of its loader's view
        internal static void ServerDevicesAllowAllNames(this IDeviceLoader view, Dictionary<int, ServerDeviceItem[]> devices)
            => view.SetItems(devices.ToDictionary(d => d.Key, d => new PDeviceItem(d.Key, d.Value[0], null, 0)));

        internal static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
            => dictionary.TryGetValue(key, out TValue value) ? value : default;
    }
}
