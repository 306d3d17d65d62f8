using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The names of the properties registry's properties the geofence fixing sheet reads and writes: the week days the
    /// fixing is forced on (a bit set of <see cref="ZennoDor.Modules.DeviceDataHandler.FDayOfWeek"/>) and the time the
    /// fixing waits (an integer), under the names 037's copy of the sheet gives them.
    /// </summary>
    internal static class PropNames
    {
        internal static class WorkingTimeFixingSheet
        {
            internal const string Group = "GFFixingSheet";
            internal const string RequestForGroups = "MSKAgingTime";
        }
    }

    public partial class DeviceDataHandlerGrpComOptGFFixingSheet
    {
        /// <summary>
        /// Writes one property of the current element to the properties registry (a null value resets it; inherited: the
        /// value is handed down to the group's elements).
        /// </summary>
        private void ehbSetToES(string name, PropType type, object value, bool inherited)
        {
            RegistryProperty property = new RegistryProperty(name)
            {
                type = type,
                value = value,
                inherited = inherited
            };
            _shell.PropertiesRegistry.SetProps(_currentElementType, _currentElementGuid, property, false);
        }
    }
}
