namespace ServerProtocol.AtgParsing
{
    /// <summary>
    /// A device read from a device list: its serial number and password.
    /// </summary>
    public class DeviceInfo
    {
        public int SerialNumber { get; set; }
        public string Password { get; set; }
    }
}
