/*
 * Same shape as the device enumeration, but for geofences. REnumGeofences serializes only its
 * [DataMember] properties, and RGeofenceItem adds properties and two image strings to RGroupItem's
 * ID, ParentID and Name.
 */
using System;
using System.Runtime.Serialization;

namespace AutoGRAPHService
{
    [DataContract]
    public class REnumGeofences
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public RGroupItem[] Groups { get; set; }
        [DataMember]
        public RGeofenceItem[] Items { get; set; }
        [DataMember]
        public RVirtualTree[] VirtualTrees { get; set; }
        [DataMember]
        public Guid? VirtualTreeAssigned { get; set; }
    }

    public class RGeofenceItem: RGroupItem
    {        
        public RProperty[] Properties { get; set; }
        public string Image { get; set; }
        public string ImageColored { get; set; }
    }

}
