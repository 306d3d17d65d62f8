using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One parameter as CalcPrmsSettings compiles it (its ClassifyParameters makes one for each): the parameter
    /// (Device), the field set its expressions' classes derive from (Parameter: CrdIndependentFields,
    /// CrdDependentFields, TskDependentFields...) and the type ClassifyParameters gives with it (Fields).
    /// </summary>
    internal sealed class PrmCompileInfo
    {
        internal readonly DeviceParameter Device;
        internal readonly Type Parameter;
        internal readonly Type Fields;

        internal PrmCompileInfo(DeviceParameter device, Type parameter, Type fields)
        {
            Device = device;
            Parameter = parameter;
            Fields = fields;
        }
    }
}
