using System;

namespace DBLayer
{
    /// <summary>
    /// A car and its current on/off state (Value 1 is on), as AdapterMSSQL.GetDeviceStateItems
    /// and GetDeviceStates select it.
    /// </summary>
    public class BillingDeviceItem
    {
        public int ID { get; set; }
        public int IDC { get; set; }
        public Guid UID { get; set; }
        public string Name { get; set; }
        public int Serial { get; set; }
        public DateTime? ActiveFrom { get; set; }
        public bool IsOwn { get; set; }
        public int Value { get; set; }
    }
}
