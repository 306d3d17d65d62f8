namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The implements' speed control sheet (the module offers it beside the types sheet for an implement group; its settings
    /// object is ImplSpeedCtrlSettings). It is the geofences' speed control sheet: the same speed control properties of the
    /// properties registry (SpeedControl.*), read and written for the implement the sheet is shown for.
    /// </summary>
    public class DeviceDataHandlerGrpComOptImplControlSheet : DeviceDataHandlerGrpComOptGFControlSheet
    {
    }
}
