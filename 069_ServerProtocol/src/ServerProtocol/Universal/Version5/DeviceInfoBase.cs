/*
 * Carries a device serial number and billing state, with a copy constructor that takes both from
 * another instance.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
    public class DeviceInfoBase : InheritedObjectBase, IDeviceId
    {
        private int _serialNumber;
        ////////////////////////////////////////////////////////////////////////
        public DeviceInfoBase()
        {
        }
        //////////////////////////////////////////////////////////////////////
        public DeviceInfoBase(DeviceInfoBase device)
        {
            // A null device throws NullReferenceException here.
            SerialNumber = device.SerialNumber;
            BillingState = device.BillingState;
        }
        ////////////////////////////////////////////////////////////////////////
        public int SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        /// <summary>
        /// Serialized under "billing_state"; SerialNumber carries no JsonProperty attribute in this
        /// class.
        /// </summary>
        [JsonProperty(PropertyName = "billing_state")]
        public BillingState BillingState;
    }
}
