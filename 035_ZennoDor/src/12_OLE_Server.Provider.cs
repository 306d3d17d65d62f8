/*
 * Relays OLE server events and queries. The five On methods forward straight to the splash form,
 * while the three data methods fan out to each module returned by GetModules<IDeviceDataHandler>,
 * wrapped in PerformActionWithModules with typeof(IOLEServer).
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.ModuleProviders;

namespace ZennoDor
{
    public class OleServerProvider : ModuleProvider, IOleServerProvider
    {
        #region Constructors
        internal OleServerProvider(ax axis, InstalledModule module) : base(axis, module) { }
        #endregion

        #region Methods
        /// <summary>
        /// Each event call dereferences worker.SplashForm without a null check, so a splash form
        /// must exist before these are called.
        /// </summary>
        public void OnChangeCarsLists() => worker.SplashForm.OnChangeCarsLists();
        public void OnReceiveOnlineData() => worker.SplashForm.OnReceiveOnlineData();
        public void OnChangeParameters() => worker.SplashForm.OnChangeParameters();
        public void OnEndComputing() => worker.SplashForm.OnEndComputing();
        public void OnEndFieldsComputing() => worker.SplashForm.OnEndFieldsComputing();

        /// <summary>
        /// Yields one OnlineInfo per handler module, in the order GetModules returns them.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(Guid guid) =>
            worker.PerformActionWithModules(() => worker.Modules.GetModules<IDeviceDataHandler>().
                Select(a => a.OleServerProvider.GetOnlineInfo(guid)).ToArray(), typeof(IOLEServer));
        public void AddClassicDataEntries(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr, int filterByStatus) =>
    worker.PerformActionWithModules(() => worker.Modules.GetModules<IDeviceDataHandler>().
        ForEach(a => a.OleServerProvider.AddClassicDataEntries(table, type, arrays, stArr, filterByStatus)), typeof(IOLEServer));
        /// <summary>
        /// Select is deferred, so handlers after the first non-null answer are not queried; the
        /// result is null when none matches or there are no handlers.
        /// </summary>
        public string GetParameterNameByAlias(DataArrays arrays, string @alias) =>
worker.PerformActionWithModules(() => worker.Modules.GetModules<IDeviceDataHandler>().
        Select(a => a.OleServerProvider.GetParameterNameByAlias(arrays, @alias)).FirstOrDefault(a => a != null), typeof(IOLEServer));
        #endregion
    }
}
