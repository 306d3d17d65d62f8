using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// Set by a change of the device definitions' Modbus settings; from then on a rename of
        /// definitions or dispatchers also invalidates the functions.
        /// </summary>
        private bool modbusChanged;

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

        /// <summary>
        /// Links each parameter to the parameters it reads (UsedParams, by which its calculations
        /// take the values of the others): the names of the array's parameters that stand as words
        /// in its expression or anywhere in its settings. A parameter whose settings cannot be read
        /// keeps no links, so its calculations take the values of all parameters.
        /// </summary>
        private static void createElementsLinks(DeviceParametersGroup[] parameters)
        {
            var names = parameters.OfType<DeviceParameter>().Select(prm => prm.name).Where(name => !string.IsNullOrEmpty(name)).Distinct().ToList();
            var jsonSettings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
            foreach (var prm in parameters.OfType<DeviceParameter>())
            {
                string text;
                try
                {
                    text = prm.expression + "\n" + JsonConvert.SerializeObject(prm.settings, jsonSettings);
                }
                catch (Exception)
                {
                    prm.UsedParams = null;
                    continue;
                }
                prm.UsedParams = new HashSet<string>(names.Where(name => Regex.IsMatch(text, @"(?<!\w)" + Regex.Escape(name) + @"(?!\w)")));
            }
        }
    }
}
