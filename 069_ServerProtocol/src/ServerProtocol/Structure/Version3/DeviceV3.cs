/*
 * Device for version 3 servers. The default device uses serial -1 and billing off, while a
 * configured one has billing on and a password.
 */
using ServerProtocol.Universal.Version3;

namespace ServerProtocol.Structure.Version3
{
    public class DeviceV3 : Device
    {
        public DeviceV3() : base(-1, BillingState.Off, null) { }

        public DeviceV3(int serialNumber, string password) : base(serialNumber, BillingState.On, null)
        {
            Password = password;
        }
    }
}
