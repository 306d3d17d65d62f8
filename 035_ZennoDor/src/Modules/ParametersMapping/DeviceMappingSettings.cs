using GarraTix;
using MsgPack.Serialization;
using Polenter.Serialization;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.ParametersMapping
{
    /// <summary>
    /// Holds the per-device mapping from a source parameter ID to the device's parameter name and
    /// its on/off state.
    /// </summary>
    public class DeviceMappingSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions =>
            null;

        /// <summary>
        /// Not written by either serializer, so a freshly created or deserialized instance starts
        /// with an empty mapping.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public Dictionary<string, ParamMappingSettings> Mapping { get; set; }
        
        public int Version { get; set; } = 1;

        public DeviceMappingSettings()
        {
            Mapping = new Dictionary<string, ParamMappingSettings>();
        }
    }
}
