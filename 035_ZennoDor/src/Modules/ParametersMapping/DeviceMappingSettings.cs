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
        /// Written by both serializers, so a deserialized instance holds the saved mapping.
        /// </summary>
        public Dictionary<string, ParamMappingSettings> Mapping { get; set; }
        
        public int Version { get; set; } = 1;

        public DeviceMappingSettings()
        {
            Mapping = new Dictionary<string, ParamMappingSettings>();
        }
    }
}
