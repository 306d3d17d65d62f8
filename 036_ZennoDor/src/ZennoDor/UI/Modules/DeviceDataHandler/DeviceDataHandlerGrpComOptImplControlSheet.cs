namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The speed control sheet of an implement: the geofence's speed control sheet, which edits the element's speed
    /// control properties in the registry (both settings describe themselves as "Vehicle control|Speed control").
    /// </summary>
    public class DeviceDataHandlerGrpComOptImplControlSheet : DeviceDataHandlerGrpComOptGFControlSheet
    {
    }
}
