/*
 * Same shape as the device enumeration, but for implements. REnumImplements serializes only its
 * [DataMember] properties, and RImplementItem adds a string ImplementID, properties and two image
 * strings to RGroupItem's ID, ParentID and Name.
 */
using System;
using System.Runtime.Serialization;

namespace AutoGRAPHService
{
    [DataContract]
    public class REnumImplements
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public RGroupItem[] Groups { get; set; }
        [DataMember]
        public RImplementItem[] Items { get; set; }
        [DataMember]
        public RVirtualTree[] VirtualTrees { get; set; }
        [DataMember]
        public Guid? VirtualTreeAssigned { get; set; }
    }

    public class RImplementItem: RGroupItem
    {
        public string ImplementID { get; set; }
        public RProperty[] Properties { get; set; }
        public string Image { get; set; }
        public string ImageColored { get; set; }
    }
}
