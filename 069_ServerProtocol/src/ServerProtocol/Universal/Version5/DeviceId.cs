/*
 * Identifies a device by serial number. The parameterless constructor leaves the number at 0, and
 * the other constructor sets it.
 */
namespace ServerProtocol.Universal.Version5
{
    public class DeviceId : IDeviceId
    {
        private int serialNumber;

        public DeviceId()
        {
        }

        public DeviceId(int serialNumber)
        {
            this.SerialNumber = serialNumber;
        }

        public int SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }
    }
}
