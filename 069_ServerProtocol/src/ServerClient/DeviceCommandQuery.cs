/*
 * Holds one integer command id as a query item; Id can be changed after construction only inside
 * this assembly.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal class DeviceCommandQuery :
        IDeviceCommandQuery
    {
        private int _id;

        public DeviceCommandQuery(int id)
        {
            Id = id;
        }

        public int Id
        {
            get
            {
                return _id;
            }
            internal set
            {
                _id = value;
            }
        }
    }
}
