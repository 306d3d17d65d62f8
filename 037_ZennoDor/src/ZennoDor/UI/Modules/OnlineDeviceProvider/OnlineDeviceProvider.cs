/*
 * Adapts the online device provider module to the host shell's UI: it exposes events, hands out
 * default settings objects and settings controls, validates settings, and routes data requests to
 * a panel. Event subscriptions for file writes go straight to the current loaders, while the
 * before and after loader-change events keep their own delegate fields that are updated without
 * locks. GetSettingsObject supplies the defaults and SettingsObjectValidate bounds them later.
 * GetModuleControls keeps the first shell it is given in activeShell. RequestDataForElements
 * prefers the shell's own panel and otherwise falls back to a standalone requester.
 */
using ZennoDor.Modules.OnlineDeviceProvider;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
    {
        const string RoleName = "AGNETRoleName";

        /// <summary>
        /// Shell handed to the view/sort and group option sheets in GetModuleControls; nothing
        /// shown here assigns it.
        /// </summary>
        internal GarraTix.UI.IZennoDor Shell;
        LoadersChangedDelegate beforeChanged;
        LoadersChangedDelegate afterChanged;
        /// <summary>
        /// Set only on the first GetModuleControls call and never replaced afterwards.
        /// </summary>
        GarraTix.IZennoDor activeShell;

        /// <summary>
        /// The subscription is forwarded to each loader in Loaders at the moment of add or remove,
        /// so loaders created later do not receive handlers added earlier; a null Loaders makes
        /// both accessors do nothing.
        /// </summary>
        public new event FileWriteDelegate OnFileWrite
        {
            add
            {
                if (Loaders != null)
                    foreach (IServerLoader ld in Loaders)
                        ld.OnFileWrite += value;
            }
            remove
            {
                if (Loaders != null)
                    foreach (IServerLoader ld in Loaders)
                        ld.OnFileWrite -= value;
            }

        }
        public event LoadersChangedDelegate OnBeforeChanged
        {
            add
            {
                LoadersChangedDelegate handler = beforeChanged;
                LoadersChangedDelegate assumed;

                // Lock-free add: builds a combined delegate from a snapshot and swaps it in only
                // if beforeChanged still equals that snapshot; if another thread changed it
                // meanwhile, CompareExchange returns the newer value and the loop retries with it.
                do
                {
                    assumed = handler;
                    LoadersChangedDelegate newHandler = (LoadersChangedDelegate)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref beforeChanged, newHandler, assumed);
                }
                while (assumed != handler);
            }
            remove
            {
                LoadersChangedDelegate handler = beforeChanged;
                LoadersChangedDelegate assumed;

                // Same compare-and-swap retry as in add, so a concurrent add or remove is never
                // lost by overwriting the field with a stale list.
                do
                {
                    assumed = handler;
                    LoadersChangedDelegate newHandler = (LoadersChangedDelegate)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref beforeChanged, newHandler, assumed);
                } while (assumed != handler);
            }
        }

        public event LoadersChangedDelegate OnAfterChanged
        {
            add
            {
                LoadersChangedDelegate handler = afterChanged;
                LoadersChangedDelegate assumed;

                // Identical lock-free pattern to OnBeforeChanged, applied to the afterChanged
                // field.
                do
                {
                    assumed = handler;
                    LoadersChangedDelegate newHandler = (LoadersChangedDelegate)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref afterChanged, newHandler, assumed);
                }
                while (assumed != handler);
            }
            remove
            {
                LoadersChangedDelegate handler = afterChanged;
                LoadersChangedDelegate assumed;

                // Retries until afterChanged still holds the snapshot the removal was computed
                // from.
                do
                {
                    assumed = handler;
                    LoadersChangedDelegate newHandler = (LoadersChangedDelegate)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref afterChanged, newHandler, assumed);
                } while (assumed != handler);
            }
        }

        /// <summary>
        /// The shell passed here is not stored; activeShell is set only through GetModuleControls.
        /// </summary>
        void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor autogShellProvider) { }

        Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type loadingObjectType)
        {
            // Only the device database type gets a recommendation, with an empty first item and a
            // translated name second; every other type yields null.
            if (loadingObjectType == typeof(IDeviceDataBase))
                return new Tuple<string, string>(string.Empty, Tr._T("Modules.OnlineDeviceProvider.RecommendedClassName.Values.Point"));
            return null;
        }

        IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor autogShellProvider, SettingsType type, ElementType element)
        {
            // Returns freshly built default settings per settings type and element kind;
            // combinations not listed return null.
            switch (type)
            {
                case SettingsType.ModIndivSettings:
                    return new IAutoGRAPHSettings[] { new ModIndViewSettings() { Saved = new SortedDictionary<string, ModIndSettingUserPass>() } };
                case SettingsType.ModCommonSettings:
                    if (element == ElementType.Group)
                        return new IAutoGRAPHSettings[] { new ModComSettings() { viewMode = 1 } };
                    return null;
                case SettingsType.GrpCommonSettings:
                    if (element == ElementType.Group)
                        return new IAutoGRAPHSettings[] { new ModIndSettings() {
                                dontDownloadOldFiles = true
                                ,dontDownloadOldFilesTime = 12
                                ,batchSize = 30
                                ,parallelThreads = 8
                                }};
                    if (element == ElementType.Element)
                        return new IAutoGRAPHSettings[] { new DevIndSettings() };
                    return null;
                case SettingsType.GrpIndivViewSortSettings:
                    if (element == ElementType.Element)
                        return new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() };
                    return null;
            }
            return null;
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog log, HostSetting e, Guid deviceId) { }

        /// <summary>
        /// The settings objects arrive untyped; only modIndSettingsObject is read, and it must
        /// convert to ModIndSettings for the element view/sort case because its initialPort becomes
        /// the sheet's default port.
        /// </summary>
        public GarraTix.UI.ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
            object devComSettingsObject)
        {
            // Remembers the first shell passed in; later calls with a different shell do not
            // change it.
            if (this.activeShell == null)
            {
                this.activeShell = baseShellProvider;
            }
            switch (type)
            {
                case SettingsType.ModCommonSettings:
                    if (element == ElementType.Group)
                        return new GarraTix.UI.ModuleControl[]  { new OnlineDeviceProviderModComOptSheet(),
                            new OnlineDeviceProviderModComOptViewSheet()};
                    return null;
                case SettingsType.GrpCommonSettings:
                    // The element sheet receives a translated caption; the group sheet instead
                    // receives the shell passed to this call.
                    if (element == ElementType.Element)
                        return new OnlineDeviceProviderDevInd[] { new OnlineDeviceProviderDevInd { Text = Tr._T("Modules.OnlineDeviceProvider_OnlineDeviceProviderModForm3.Text.Permissions") } };
                    if (element == ElementType.Group)
                        return new OnlineDeviceProviderModIndOptSheet[] { new OnlineDeviceProviderModIndOptSheet()
                            { shell = baseShellProvider } };
                    return null;
                case SettingsType.GrpIndivViewSortSettings:
                    if (element == ElementType.Element)
                        return new GarraTix.UI.ModuleControl[] { new OnlineDeviceProviderGrpIndOptSortSheet() { ZennoDor = Shell },
                             new OnlineDeviceProviderGrpIndOptSheet() { DefaultPort = modIndSettingsObject.To<ModIndSettings>().initialPort, ShellProvider = Shell }
                        };
                    return null;
                case SettingsType.ModIndivSettings:
                    return new GarraTix.UI.ModuleControl[] { new OnlineDeviceProviderPanel(),
                        new PhotoLoaderPanel() { ShellHost = baseShellProvider, ServerInfo = this } };
            }
            return null;
        }

        SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor autogShellProvider,
            object modSettingsObject, List<string> validationMessage, Guid deviceId)
        {
            bool changed = false;
            // A single-item array holding group device settings is replaced by the object from
            // createNewSettings and reported as changed; the result then goes through the checks
            // below.
            if (modSettingsObject is IAutoGRAPHSettings[] sourceSettings && sourceSettings.Length == 1 && sourceSettings[0] is GrpDevIndSettings grpDevIndSettings)
            {
                modSettingsObject = grpDevIndSettings.createNewSettings();
                changed = true;
            }
            // Anything that is not a non-empty settings array starting with ModIndSettings is
            // returned as is, carrying only the conversion flag.
            if (!(modSettingsObject is IAutoGRAPHSettings[] modSettingsArray))
                return new SettingsValidateResult(changed, modSettingsObject);
            if (modSettingsArray.Length < 1)
                return new SettingsValidateResult(changed, modSettingsObject);
            if (!(modSettingsArray[0] is ModIndSettings modIndSettings))
                return new SettingsValidateResult(changed, modSettingsObject);
            // Each numeric field goes through AdjustToMinMax with its bounds: request period
            // within the smallest and largest RequestPeriods values, old-file time with only a
            // lower bound of 1, attempts 0 to 10, port 1 to 65535, batch size 20 to 1000, threads
            // 2 to 16.
            modIndSettings.requestPeriod = modIndSettings.requestPeriod.AdjustToMinMax(RequestPeriods.Min(), RequestPeriods.Max());
            modIndSettings.dontDownloadOldFilesTime = modIndSettings.dontDownloadOldFilesTime.AdjustToMinMax(1, null);
            modIndSettings.requestAttempts = modIndSettings.requestAttempts.AdjustToMinMax(0, 10);
            modIndSettings.initialPort = modIndSettings.initialPort.AdjustToMinMax(1, 65535);
            modIndSettings.batchSize = modIndSettings.batchSize.AdjustToMinMax(20, 1000);
            modIndSettings.parallelThreads = modIndSettings.parallelThreads.AdjustToMinMax(2, 16);
            // changed reflects only the conversion step above; these adjustments do not set it.
            return new SettingsValidateResult(changed, modSettingsObject);
        }

        Dictionary<HostEndPoint, ServerAuthenticateResult> GarraTix.UI.IServerInfo.GetAuthenticateResults()
        {
            // Copies under the same lock object so callers can enumerate the result while other
            // code keeps modifying AuthResults; the copy is shallow, so the result objects are
            // shared.
            lock (AuthResults)
            {
                return new Dictionary<HostEndPoint, ServerAuthenticateResult>(AuthResults);
            }
        }
        /// <summary>
        /// Request data to be shown on OnlineDeviceProviderPanel based on provided list of
        /// GroupOrElementInfo objects
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="elements"></param>
        public void RequestDataForElements(GarraTix.UI.IZennoDor shellProvider, GroupOrElementInfo[] elements)
        {
            // Canceled hosts are cleared before the request, and the panel is refreshed only when
            // the clear reports a change.
            if (ClearCanceledHostsList())
                RefreshOnlineDevDataPanel();
            IDeviceProviderView view;
            // Uses the shell's first panel when it is an OnlineDeviceProviderPanel; an empty panel
            // list, a different first panel or a non-array result falls back to a new
            // ElementDataRequester.
            if ((shellProvider.GetMyPanels() is GarraTix.UI.ModuleControl[] panel && panel.Any() && panel[0] is OnlineDeviceProviderPanel ddpnl) == false)
                view = new ElementDataRequester();
            else
                view = ddpnl;
            view.RequestDataForElements(elements);
        }
    }
}
