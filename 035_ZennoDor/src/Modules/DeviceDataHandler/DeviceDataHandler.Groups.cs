using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// Set by a change of the device definitions' Modbus settings; from then on a rename of
        /// definitions or dispatchers also invalidates the functions.
        /// </summary>
        private bool dtk;

        /// <summary>
        /// True when group is a plain group (not a parameter) named as parameter's group. A
        /// parameter without a group name belongs to no group.
        /// </summary>
        private static bool IsGroupOf(DeviceParametersGroup group, DeviceParameter parameter)
        {
            return !(group is DeviceParameter) && parameter.groupName != null && group.name == parameter.groupName;
        }

        /// <summary>
        /// True when two entries of the list still share one name.
        /// </summary>
        private static bool listHaveDifferentNamePrm(List<DeviceParametersGroup> list)
        {
            return list.Select(item => item.name).Distinct().Count() != list.Count;
        }
    }
}
