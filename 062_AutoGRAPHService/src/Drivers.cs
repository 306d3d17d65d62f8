/*
 * Same shape as the device enumeration, but for drivers. REnumDrivers serializes only its
 * [DataMember] properties, and RDriverItem adds a string DriverID, properties and two image
 * strings to RGroupItem's ID, ParentID and Name.
 */
using System;
using System.Runtime.Serialization;

namespace AutoGRAPHService
{
    [DataContract]
    public class REnumDrivers
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public RGroupItem[] Groups { get; set; }
        [DataMember]
        public RDriverItem[] Items { get; set; }
        [DataMember]
        public RVirtualTree[] VirtualTrees { get; set; }
        [DataMember]
        public Guid? VirtualTreeAssigned { get; set; }
    }

    public class RDriverItem: RGroupItem
    {
        public string DriverID { get; set; }        
        public RProperty[] Properties { get; set; }
        public string Image { get; set; }
        public string ImageColored { get; set; }
    }
}
