using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>A parameter offered as a variable of a calculation, with which of its values (first, final, difference...).</summary>
    internal sealed class CalcVariableInfo
    {
        public DeviceParameter Desc;

        public ParametersAddFilter Filter;

        public AddValueType ValueType;

        public CalcVariableInfo(DeviceParameter desc, ParametersAddFilter filter, AddValueType valueType)
        {
            Desc = desc;
            Filter = filter;
            ValueType = valueType;
        }
    }

    /// <summary>The variables of one parameter group (Desc null: those of no group).</summary>
    internal sealed class CalcVariableGroupInfo
    {
        public DeviceParametersGroup Desc;

        public List<CalcVariableInfo> Variables;

        public CalcVariableGroupInfo(DeviceParametersGroup desc)
        {
            Desc = desc;
        }
    }
}
