/*
 * RDeviceInfo is a data contract whose only serialized member is an array of RDeviceStage, each a
 * plain set of strings plus a group flag.
 */
using System.Runtime.Serialization;

namespace AutoGRAPHService
{
    [DataContract]
    public class RDeviceInfo
    {
        [DataMember]
        public RDeviceStage[] Stages { get; set; }
    }

    public class RDeviceStage
    {
        public string Name { get; set; }
        public string Parameter { get; set; }
        public bool IsGroup { get; set; }
        public string Caption { get; set; }
        public string Image { get; set; }
    }
}
