/*
 * Turns notifications from the OLE server module into application events and answers
 * parameter-name lookups for it. Each On… handler puts one AppBootstrap event into pendingEvents
 * and then calls RaisePendingEvents. The name lookup is passed to the first installed device-data
 * handler module.
 */
using System;
using System.Linq;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Classes.ModuleProviders;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    /// <summary>
    /// Провайдер примодуля сервера OLE
    /// </summary>
    public class OleServerProvider : ModuleProvider, IOleServerProvider
    {
        #region Конструкторы -

        protected internal OleServerProvider(ShellProvider shell, InstalledModule installedModule) :
            base(shell, installedModule)
        {

        }

        #endregion Конструкторы -

        #region IOleServerProvider Members - с 2005-01-26

        /// <summary>
        /// обработчик сообщений - Изменения в списках бортов
        /// </summary>
        public void OnChangeCarsLists()
        {
            // A car-list change is queued as LanguageChanged; every handler below uses the same
            // enqueue-then-raise pair, each with its own event.
            AppBootstrap.pendingEvents.Enqueue(AppBootstrap.LanguageChanged);
            AppBootstrap.RaisePendingEvents();
        }

        /// <summary>
        /// обработчик сообщений - Онлайн данные получены
        /// </summary>
        public void OnReceiveOnlineData()
        {
            // Arrival of online data is reported as SettingsChanged.
            AppBootstrap.pendingEvents.Enqueue(AppBootstrap.SettingsChanged);
            AppBootstrap.RaisePendingEvents();
        }

        /// <summary>
        /// обработчик сообщений - Изменения в параметрах
        /// </summary>
        public void OnChangeParameters()
        {
            // A parameter change is reported as ThemeChanged.
            AppBootstrap.pendingEvents.Enqueue(AppBootstrap.ThemeChanged);
            AppBootstrap.RaisePendingEvents();
        }

        /// <summary>
        /// обработчик сообщений - закончить расчеты
        /// </summary>
        public void OnEndComputing()
        {
            // The end of computing is reported as ConnectionChanged.
            AppBootstrap.pendingEvents.Enqueue(AppBootstrap.ConnectionChanged);
            AppBootstrap.RaisePendingEvents();
        }

        /// <summary>
        /// обработчик сообщений - закончить расчет полей
        /// </summary>
        public void OnEndFieldsComputing()
        {
            AppBootstrap.pendingEvents.Enqueue(AppBootstrap.FieldsComputingEnded);
            AppBootstrap.RaisePendingEvents();
        }

        /// <summary>
        /// Возвращает имя по псевдониму
        /// </summary>
        /// <param name="arrays">Массивы</param>
        /// <param name="alias">Псевдоним</param>
        /// <returns>Name</returns>
        public string GetParameterNameByAlias(GarraTix.DataArrays arrays, string alias)
        {
            // The lookup runs through Shell.InCrossWorking, tagged with the IOLEServer interface
            // type, and the method returns whatever the lambda returns.
            return Shell.InCrossWorking(() =>
            {
                // Only the first installed module whose module type implements IDeviceDataHandler
                // is used, so the order of installedModules decides which one answers when several
                // match.
                var deviceDataHandlerModule =
                    (from imod in AppBootstrap.Settings.installedModules
                     where typeof(IDeviceDataHandler).IsAssignableFrom(imod.ModuleInfo.Type)
                     select imod).FirstOrDefault();
                // With no such module installed, the caller gets null rather than an exception.
                if (deviceDataHandlerModule == null)
                    return null;
                var ddh = (IDeviceDataHandler)deviceDataHandlerModule.Module;
                return ddh.GetParameterNameByAlias(arrays, alias);
            }, typeof(GarraTix.UI.IOLEServer));
        }

        #endregion IOleServerProvider Members - с 2005-01-26
    }
}
