/*
 * Builds a flat list of task parameters from every designer element the provider returns. Three
 * fixed header rows for geo fences, sensors and numeric parameters come first. Then each
 * designer's first CalcPrmsSettings is scanned for geo fence expressions, sensor parameters and
 * numeric parameters. Entries that repeat across designers are merged through a shared dictionary,
 * so each distinct entry appears once and its CountUsed tracks how many times it was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeoClasses;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.Tasks
{
    public static class TasksExtenders
    {
        public static List<TaskParameterItem> GetParametersList(this IZennoDor baseShellProvider)
        {
            // Maps a composite key of caption, field or name, and type name to the item already
            // added, so a repeat bumps that item's count instead of adding a second row.
            Dictionary<string, TaskParameterItem> DictParamsItems = new Dictionary<string, TaskParameterItem>(); string strKey;

            List<TaskParameterItem> dataSourceList = new List<TaskParameterItem>();
            // Ids for discovered rows count up from 3, after the three header rows. The counter is
            // shared across all designers and all three categories.
            int indexer = 3;

            // Header rows pass -1 and a count of 0 where discovered rows pass their category's
            // numeric type value and a starting count of 1.
            dataSourceList.Add(new TaskParameterItem((int)TaskParameterType.GeoFence, -1, null, ZennoDor.Classes.GlobalSettings.CommonFields.str_GeoFences, string.Empty, TaskParameterType.GeoFence, 0));
            dataSourceList.Add(new TaskParameterItem((int)TaskParameterType.Sensor, -1, null, ZennoDor.Classes.GlobalSettings.CommonFields.str_Sensors, string.Empty, TaskParameterType.Sensor, 0));
            dataSourceList.Add(new TaskParameterItem((int)TaskParameterType.Numeric, -1, null, ZennoDor.Classes.GlobalSettings.CommonFields.str_NumericParameters, string.Empty, TaskParameterType.Numeric, 0));

            GroupOrElementInfo[] Elements = baseShellProvider.GetElementNodes(ElementType.Designer, Guid.Empty, true);

            for (var ElementIndex = 0; ElementIndex < Elements.Length; ElementIndex++)
            {
                GroupOrElementInfo Element = Elements[ElementIndex];

                var lst_designateParamsSettings = baseShellProvider.GetMySettings(SettingsType.DesignerSettings, ElementType.Designer,
                Element.GUID, InheritType.CurrentOnly);

                // Designers with no settings, or with no CalcPrmsSettings among them, contribute
                // nothing.
                if (lst_designateParamsSettings == null)
                    continue;

                CalcPrmsSettings MyCalcParamSettings = lst_designateParamsSettings.OfType<CalcPrmsSettings>().FirstOrDefault();
                if (MyCalcParamSettings == null)
                    continue;

                foreach (var designerParamExpression in MyCalcParamSettings.designerParamsList.GetExpressionListByType(ParamGroupType.GeoFence))
                {
                    // Example: a geo fence "Depot" on field "F1" gives the key "DepotF1GeoFence";
                    // a second designer using it raises CountUsed from 1 to 2.
                    strKey = designerParamExpression.ParamDescription + designerParamExpression.ParamField + TaskParameterType.GeoFence.ToString();
                    if (DictParamsItems.ContainsKey(strKey))
                        DictParamsItems[strKey].CountUsed++;
                    else
                    {
                        TaskParameterItem itm = new TaskParameterItem(indexer++, (int)TaskParameterType.GeoFence, null, designerParamExpression.ParamDescription, designerParamExpression.ParamField, TaskParameterType.GeoFence, 1);
                        dataSourceList.Add(itm);
                        DictParamsItems[strKey] = itm;
                    }
                }

                // Holds every non-DeviceParameter entry; parameters find their group by matching
                // its name against groupName.
                List<DeviceParametersGroup> groups = MyCalcParamSettings.parameters.Where(a => !(a is DeviceParameter)).ToList();
                // Takes only sensor-returning parameters from the ecm or device lists whose names
                // do not start with "ECM.".
                foreach (DeviceParameter param in MyCalcParamSettings.parameters.OfType<DeviceParameter>().Where(a => a.returnType == ReturnType.Sensor
                && (a.list == DevPrmsType.ecm || a.list == DevPrmsType.device) && !a.name.StartsWith("ECM.")))
                {
                    DeviceParametersGroup grpInsert = groups.FirstOrDefault(a => a.name == param.groupName);
                    // With a matching group the key starts with "group caption\parameter caption";
                    // without one, the bare caption is used and the item gets a null group.
                    strKey = (grpInsert != null ? grpInsert.caption + "\\" + param.caption : param.caption) + param.name + TaskParameterType.Sensor.ToString();
                    if (DictParamsItems.ContainsKey(strKey))
                        DictParamsItems[strKey].CountUsed++;
                    else
                    {
                        TaskParameterItem itm = new TaskParameterItem(indexer++, (int)TaskParameterType.Sensor, grpInsert, param.caption, param.name, TaskParameterType.Sensor, 1);
                        dataSourceList.Add(itm);
                        DictParamsItems[strKey] = itm;
                    }
                }

                // Numeric rows need the "ECM." prefix and the ecm list, so no parameter can pass
                // both this filter and the sensor filter.
                foreach (DeviceParameter param in MyCalcParamSettings.parameters.OfType<DeviceParameter>().Where(a => a.returnType == ReturnType.Numeric
                && a.list == DevPrmsType.ecm && a.name.StartsWith("ECM.")))
                {
                    DeviceParametersGroup grpInsert = groups.FirstOrDefault(a => a.name == param.groupName);
                    strKey = (grpInsert != null ? grpInsert.caption + "\\" + param.caption : param.caption) + param.name + TaskParameterType.Numeric.ToString();
                    if (DictParamsItems.ContainsKey(strKey))
                        DictParamsItems[strKey].CountUsed++;
                    else
                    {
                        TaskParameterItem itm = new TaskParameterItem(indexer++, (int)TaskParameterType.Numeric, grpInsert, param.caption, param.name, TaskParameterType.Numeric, 1);
                        dataSourceList.Add(itm);
                        DictParamsItems[strKey] = itm;
                    }
                }
            }
            

            // Rows follow discovery order, with each designer's geo fences, then sensors, then
            // numerics, after the headers.
            return dataSourceList;
        }
    }
}
