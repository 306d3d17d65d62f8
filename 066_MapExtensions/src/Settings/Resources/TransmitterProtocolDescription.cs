namespace Map.Extensions.Settings.Resources
{
    /// <summary>
    /// The template of the device data handler's task transmit settings (SettingsType.TransmitMessageParams), as
    /// MST_Task_DeviceDataHandler hands it to the settings page: a new, empty description the page fills in.
    /// </summary>
    public class TransmitterProtocolDescription
    {
    }
}
