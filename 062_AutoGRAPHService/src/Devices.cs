/*
 * Shapes the result of a device enumeration: groups, devices, optional virtual trees and the tree
 * assigned, if any. REnumDevices is a data contract, so DataContractSerializer writes only its
 * [DataMember] properties. The nested classes carry no attributes, so every public read/write
 * property of theirs is serialized. RDeviceItem reuses RGroupItem's ID, ParentID and Name.
 */
using System;
using System.Runtime.Serialization;

namespace AutoGRAPHService
{
    [DataContract]
    public class REnumDevices
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public RGroupItem[] Groups { get; set; }
        [DataMember]
        public RDeviceItem[] Items { get; set; }
        [DataMember]
        public RVirtualTree[] VirtualTrees { get; set; }
        /// <summary>
        /// Nullable, so the result can carry no assigned virtual tree at all.
        /// </summary>
        [DataMember]
        public Guid? VirtualTreeAssigned { get; set; }
    }

    /// <summary>
    /// Inherits ID, ParentID and Name from RGroupItem and adds the device-specific fields below.
    /// </summary>
    public class RDeviceItem: RGroupItem
    {
        public int Serial { get; set; }
        public bool Allowed { get; set; }
        public RProperty[] Properties { get; set; }
        public RPoint FixedLocation { get; set; }      
        public string Image { get; set; }
        public string ImageColored { get; set; }
        public RTripSplitter[] TripSplitters { get; set; }
        public bool IsAreaEnabled { get; set; }
    }

    public class RFindDevice
    {
        public RFindDeviceKind FindBy { get; set; }
        public RDeviceItem Item { get; set; }
        public RGroupItem[] Path { get; set; }
    }

    public class RTripSplitter
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class RVirtualTree
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
    }

}
