using GarraTix.Classes;
using System;

namespace GarraTix.UI.ModuleProviders
{
    /// <summary>
    /// Провайдер вычислений для метода класса OLEServer - AddClassicDataEntries
    /// Добавляет классические данные в таблицу
    /// </summary>
    public interface IOleServerProvider
    {
        /// <summary>
        /// Adds rows to the table, filtered by the given status value.
        /// </summary>
        void AddClassicDataEntries(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr, int filterByStatus);

        /// <summary>
        /// Notifications sent to OLE clients when shell state changes.
        /// </summary>
        void OnChangeCarsLists();

        void OnChangeParameters();

        void OnEndComputing();

        void OnEndFieldsComputing();

        void OnReceiveOnlineData();

        /// <summary>
        /// Online info for one device or group, as in IDeviceSelector.
        /// </summary>
        OnlineInfo[] GetOnlineInfoArray(Guid guid);

        /// <summary>
        /// Finds a parameter name from its alias in the given arrays.
        /// </summary>
        string GetParameterNameByAlias(DataArrays arrays, string alias);
    }
}
