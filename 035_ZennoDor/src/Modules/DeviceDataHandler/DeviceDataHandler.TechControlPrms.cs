/*
 * Turns a device's parameter settings into lists for technical control: which parameters can be
 * reported as working hours, speed or engine time, and which geofences apply to the device.
 * getTechControlPrms uses only the CalcPrmsSettings it is given. It splits the parameters into
 * groups, checks a few predefined names, then walks each kind of designer expression and pairs it
 * with a device parameter whose return type fits. GetGFSettings loads the device's tech settings
 * through the shell. It gathers geofence GUIDs from designer geozone expressions, from property
 * tables and from task definitions. It also keeps one mandatory flag for each GUID and one flag
 * for each property table.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler
    {
        /// <summary>
        /// Builds the parameter descriptions in a fixed order: predefined names, designer Retr/Extr
        /// engine expressions, Calc expressions, Example expressions, then leftover DateTime
        /// parameters. When the designer list is null the result is an empty array. str_month
        /// becomes the unit for working hours and str_mh the unit for engine-time entries; other
        /// entries take the unit of their parameter.
        /// </summary>
        public static DevPrmInfo[] getTechControlPrms(CalcPrmsSettings calcPrmsSettings, string str_month, string str_mh)
        {
            var retVal = new List<DevPrmInfo>();
            var designerParamsList = calcPrmsSettings.designerParamsList;
            if (designerParamsList != null)
            {
                // The five arrays are filled by separateParameters. The lookups below search
                // prms1, _prms1 and __prms1 together, while prms2 is searched on its own with a
                // start index.
                DeviceParameter[] prms1 = null, _prms1 = null, __prms1 = null, prms2 = null, cmpr = null;
                calcPrmsSettings.separateParameters(out prms1, out _prms1, out __prms1, out prms2, out cmpr, false);
                //Блок проверки предопределённых параметров требующих перерасчёта
                {
                    int indx1 = -1;
                        //по моточасам
                    DeviceParameter prm = findParameterAndCreationIndexByName(prms1, _prms1, __prms1, "!WORKINGHOURS", ref indx1);
                    if ((prm != null) && (prm.returnType == ReturnType.DateTime))
                        retVal.Add(new DevPrmInfo() { name = prm.name, alias = "!WORKINGHOURS", caption = prm.caption, unit = str_month, format = "{0:0.#}", type = prm.type, returnType = prm.returnType, creationIndex = indx1, required = true });
                    //по скорости при работе двигателя
                    int indx2 = -1, indxTrp = getParamsNumber(prms1, ParametersAddFilter.UsingInTrip) + getParamsNumber(_prms1, ParametersAddFilter.UsingInTrip) + getParamsNumber(__prms1, ParametersAddFilter.UsingInTrip);
                    int indx3 = -1;
                    // The engine-on speed is looked up only when an average speed parameter exists
                    // among the first three groups. It is then published under the alias
                    // "!VELOCITYMOVING", and only if it returns Double.
                    if (findParameterAndCreationIndexByName(prms1, _prms1, __prms1, "!VELOCITYAVG", ref indx3) != null)
                    {
                        prm = findParameterAndCreationIndexByName(prms2, "!VELOCITYAVGENGINEON", indxTrp, ref indx2);
                        if ((prm != null) && (prm.returnType == ReturnType.Double))
                            retVal.Add(new DevPrmInfo() { name = prm.name, alias = "!VELOCITYMOVING", caption = prm.caption, unit = prm._unit, format = prm.format, type = prm.type, returnType = prm.returnType, creationIndex = indx2, required = true });
                    }
                }
                //Блок параметров, создаваемых в конструкторе алгоритма
                {
                var exprs = designerParamsList.GetExpressionListByType(ParamGroupType.Retr);
                    var exprsExtr = designerParamsList.GetExpressionListByType(ParamGroupType.Extr);
                    // Retr expressions are all taken, but Extr expressions only when they depend
                    // on the engine.
                    var prms1ByDsgr = exprs.Concat(exprsExtr.Where(item => item.DependsOnEngine));
                    foreach (var prmByDsgr in prms1ByDsgr)
                    {
                        string prmName = null, postfix = null;
                        // For engine settings the parameter to look up is the motohours source,
                        // not the expression's own field. The source is either another Retr
                        // expression found by Guid, or a base parameter whose name gets the "!"
                        // prefix. Any other MotohoursIsBaseParam value leaves prmName null, so
                        // nothing is added.
                        if (prmByDsgr.Settings is EngineSettings)
                        {
                            var engineSettings = (EngineSettings)prmByDsgr.Settings;
                            switch (engineSettings.MotohoursIsBaseParam)
                            {
                                case ParamType.Expression:
                                    // Only exprs (the Retr list) is searched here, so an Extr
                                    // expression cannot serve as the motohours source.
                                    var motoHoursParam = exprs.FirstOrDefault(item => item.Guid == engineSettings.MotohoursSensorExpression);
                                    if (motoHoursParam != null) 
                                        prmName = motoHoursParam.ParamField;
                                    break;
                                case ParamType.BaseParam:
                                    if (!string.IsNullOrEmpty(engineSettings.MotohoursSensorBaseParam))
                                        prmName = "!" + engineSettings.MotohoursSensorBaseParam;
                                    break;
                            }
                            // The postfix is set for every engine expression, even when no source
                            // name was found. For other expressions it stays null, and string
                            // concatenation then leaves the alias unchanged.
                            postfix = ParamsEngineConst.PostfixEngineTimeSpan;
                        }
                        else prmName = prmByDsgr.ParamField;
                        if (prmName != null)
                        {
                            int indxPrm = -1;
                            var prm = findParameterAndCreationIndexByName(prms1, _prms1, __prms1, prmName, ref indxPrm);
                            if (prm != null)
                            {
                                var retType = prm.returnType;
                                // Only time-like parameters are kept: TimeSpan results, or
                                // parameters of DateTime type whose return type is still Unknown.
                                if ((retType == ReturnType.TimeSpan) || ((retType == ReturnType.Unknown) && (prm.type == DeviceParameterType.DateTime)))
                                    retVal.Add(new DevPrmInfo()
                                    {
                                        name = prm.name,
                                        alias = prmByDsgr.GetAlias(designerParamsList) + postfix,
                                        caption = prmByDsgr._Description,
                                        unit = str_mh,
                                        format = "{0:0.#}",
                                        type = prm.type,
                                        returnType = retType,
                                        creationIndex = indxPrm,
                                        byDesigner = true
                                    });
                            }
                        }
                    }
                }
                //Блок параметров, рассчитываемых в конструкторе алгоритма
                {
                    // Calculated expressions are kept only when the matching parameter returns
                    // Double. Their unit and format come from the parameter.
                    var exprsCalc = designerParamsList.GetExpressionListByType(ParamGroupType.Calc);
                    foreach (var exprCalc in exprsCalc)
                    {
                        string prmName = exprCalc.ParamField;
                        int indxPrm = -1;
                        var prm = findParameterAndCreationIndexByName(prms1, _prms1, __prms1, prmName, ref indxPrm);
                        if (prm != null)
                        {
                            var retType = prm.returnType;
                            if (retType == ReturnType.Double)
                                retVal.Add(new DevPrmInfo()
                                {
                                    name = prm.name,
                                    alias = exprCalc.GetAlias(designerParamsList),
                                    caption = exprCalc._Description,
                                    unit = prm._unit,
                                    format = prm.format,
                                    type = prm.type,
                                    returnType = retType,
                                    creationIndex = indxPrm,
                                    byDesigner = true
                                });
                        }
                    }
                }
                //Блок параметров, рассчитываемых в конструкторе алгоритма
                {
                    // Example expressions follow the same rule as Calc: a Double return type is
                    // required, and unit and format are copied from the parameter.
                    var exprsExample = designerParamsList.GetExpressionListByType(ParamGroupType.Example);
                    foreach (var exampleParam in exprsExample)
                    {
                        string prmName = exampleParam.ParamField;
                        int indxPrm = -1;
                        var prm = findParameterAndCreationIndexByName(prms1, _prms1, __prms1, prmName, ref indxPrm);
                        if (prm != null)
                        {
                            var retType = prm.returnType;
                            if (retType == ReturnType.Double)
                                retVal.Add(new DevPrmInfo()
                                {
                                    name = prm.name,
                                    alias = exampleParam.GetAlias(designerParamsList),
                                    caption = exampleParam._Description,
                                    unit = prm._unit,
                                    format = prm.format,
                                    type = prm.type,
                                    returnType = retType,
                                    creationIndex = indxPrm,
                                    byDesigner = true
                                });
                        }
                    }
                }
                //Блок параметров, зависящих от двигателя
                {
                    //По идее, здесь должен быть детальный анализ формул, но скорей всего надёжно это не сделаешь -
                    //отсюда параметры, зависящие от датчиков двигателя мы корректировать для всех параметров формат
                    //будем только те, что считаются с параметрами, в конструкторе алгоритмов преобразованными
                    //аналогично параметрам "работа двигателя"
                    int indxPrm = 0;
                    // When _prms1 is null only prms1 is walked, whatever __prms1 holds.
                    var prms = (_prms1 == null) ? prms1 : ((__prms1 == null) ? prms1.Concat(_prms1) : prms1.Concat(_prms1).Concat(__prms1));
                    foreach (var prm in prms)
                    {
                        // Parameters made by the designer and names listed in requiredPrmNames are
                        // skipped, so only plain DateTime parameters get an engine-time entry
                        // here.
                        if (!prm.byDesigner && (prm.type == DeviceParameterType.DateTime) && !DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(prm.name))
                        {
                            string alias = prm.name + ParamsEngineConst.PostfixEngineTimeSpan;
                            // An entry is skipped when its alias already exists, for example one
                            // added by the designer block with the same name and postfix.
                            if (retVal.All(item => item.alias != alias))
                                retVal.Add(new DevPrmInfo() { name = prm.name, alias = alias, caption = prm.caption, unit = str_mh, format = "{0:0.#}", type = prm.type, returnType = prm.returnType, creationIndex = indxPrm });
                        }
                        // Here the creation index is a running sum of lengths, not the helper's
                        // index. With lengths 2 and 3 the first three parameters get indexes 0, 2
                        // and 5.
                        indxPrm += prm.length;
                    }
                }
            }
            return retVal.ToArray();
        }


        /// <summary>
        /// Returns three things. The first two are parallel arrays, geofence GUIDs and their
        /// mandatory flags, where index i of one belongs to index i of the other. The third maps
        /// each property table used to its mandatory flag. Without usable settings all three come
        /// back empty.
        /// </summary>
        Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>> IDeviceDataHandler.GetGFSettings(IZennoDor AGShell, Guid hardwareGUID)
        {
            var guidList = new List<Guid>();
            var isMandatoryGeofenceList = new List<bool>();
            var propsMasterGFSets = new Dictionary<PropertyTable, Tuple<bool, PropertyTable>>();
            //Извлекаем параметры устройства
            var setsForWork = AGShell.GetMySettings(SettingsType.Tech, ElementType.DeviceType, hardwareGUID, InheritType.GetIgnore);
            // At least two settings objects are required, and the first must be CalcPrmsSettings;
            // otherwise nothing is collected.
            if ((setsForWork != null) && (setsForWork.Length >= 2))
            {
                var calcPrmsSettings = setsForWork[0] as CalcPrmsSettings;
                if (calcPrmsSettings != null)
                {
                    if (calcPrmsSettings.designerParamsList != null)
                    {
                        // Only PointsMap parameters, sorted by creation index, are handed to the
                        // task geofence lookup below.
                        var prms1 = calcPrmsSettings.parameters.OfType<DeviceParameter>().Where(prm => prm.type == DeviceParameterType.PointsMap).OrderBy(prm => prm.creationIndex).ToArray();
                        //Проверяем параметры, созданные конструктором, и извлекаем геозоны
                        foreach (var gf in calcPrmsSettings.designerParamsList.GetExpressionListByType(ParamGroupType.Geozone).Select(item => item.ItemSettings as GeoFenceSettings))
                        {
                            // Geofences coming from a fixed list or from a GFDepended property
                            // stay mandatory. Only the Tasks branch clears this flag.
                            var isMangatory = true;
                            if (gf.ByProperty)
                            {
                                if (!string.IsNullOrEmpty(gf.PropertyName))
                                {
                                    var props = new RegistryProperty[] { new RegistryProperty(gf.PropertyName) };
                                    PropertyTable propertyTable = null;
                                    // The registry call writes the table into props[0].value,
                                    // which is read back on the next line. A value that is not a
                                    // PropertyTable ends processing for this geozone.
                                    AGShell.PropertiesRegistry.GetPropsTable(ElementType.DeviceType, hardwareGUID, true, props, false);
                                    propertyTable = props[0].value as PropertyTable;
                                    if (propertyTable != null)
                                    {
                                        switch (propertyTable.type)
                                        {
                                            case PropType.GFDepended:
                                                // When the table is already known, its flag is OR-ed
                                                // with the current one. The stored copy is kept as
                                                // it is.
                                                if (propsMasterGFSets.TryGetValue(propertyTable, out Tuple<bool, PropertyTable> v))
                                                {
                                                    propsMasterGFSets[propertyTable] = new Tuple<bool, PropertyTable>(v.Item1 || isMangatory, v.Item2);
                                                }
                                                else
                                                {
                                                    // The copy keeps only entries whose value is a
                                                    // single Guid, and wraps each one in a one-element
                                                    // array with the same period.
                                                    var newPropertyTable = new PropertyTable(propertyTable.type);
                                                    foreach (var entry in propertyTable.items.Where(item => item.value is Guid))
                                                        newPropertyTable.addEntry(new PropertyTableItem(entry.startDT, entry.endDT, new Guid[] { (Guid)entry.value }));
                                                    propsMasterGFSets.Add(propertyTable, new Tuple<bool, PropertyTable>(isMangatory, newPropertyTable));
                                                }
                                                // GUIDs are appended even when the table was seen
                                                // before, so the same table met twice adds its GUIDs
                                                // twice.
                                                foreach (var entry in propertyTable.Entries.Where(item => item.value is Guid))
                                                {
                                                    guidList.Add((Guid)entry.value);
                                                    isMandatoryGeofenceList.Add(isMangatory);
                                                }
                                                break;
                                            case PropType.Tasks:
                                                // Geofences reached through tasks are never
                                                // mandatory.
                                                isMangatory = false;

                                                // A table already in the dictionary, or one with no
                                                // items, adds nothing more.
                                                if (propsMasterGFSets.ContainsKey(propertyTable)) break;
                                                if (propertyTable.items == null) break;

                                                // Проверяем задачи, использующиеся при работе с техникой, на наличие геозон
                                                var tasks = AGShell.GetElementGuids(ElementType.TaskType);

                                                var pt = new PropertyTable(PropType.GFDepended);

                                                foreach (var entry in propertyTable.items.Where(item => item.value is List<Guid>))
                                                {
                                                    // Each entry names a task by the first GUID of its
                                                    // list. Only GUIDs that resolve to a task element,
                                                    // not a group, are used.
                                                    var guid = ((List<Guid>)entry.value).First();
                                                    if (tasks.TryGetValue(guid, out GroupOrElementInfo gOEi) && (gOEi.Type == GroupNodeType.Element))
                                                    {
                                                        var settingList = AGShell.GetMySettings(SettingsType.Tech, ElementType.TaskType, gOEi.GUID, InheritType.GetIgnore);
                                                        var settingsForBase = AGShell.GetMySettings(SettingsType.Base, ElementType.TaskType, gOEi.GUID, InheritType.Get);
                                                        // The three tech settings are read by position as
                                                        // beginning, ending and violation settings, and the
                                                        // first base setting as steps. Each is cast without
                                                        // a check.
                                                        var taskItem = new TaskItem(gOEi.GUID, (TasksBeginningSettings)settingList[0], (TasksEndingSettings)settingList[1], (TasksViolationSettingsGrpCom)settingList[2], (TasksStepsSettings)settingsForBase[0]);
                                                        var gfGUIDs = taskItem.GetUsedGeoFencesList(prms1, AGShell);
                                                        if (gfGUIDs.Any())
                                                        {
                                                            // Each task entry that uses geofences becomes one
                                                            // entry with the same period and comment, holding
                                                            // all of that task's geofence GUIDs.
                                                            pt.addEntry(new PropertyTableItem()
                                                            {
                                                                startDT = entry.startDT,
                                                                endDT = entry.endDT,
                                                                value = gfGUIDs.ToArray(),
                                                                comment = entry.comment
                                                            });
                                                        }
                                                    }
                                                }

                                                // The table is registered even when no task added an
                                                // entry, so later geozones with the same table skip
                                                // the task scan.
                                                propsMasterGFSets.Add(propertyTable, new Tuple<bool, PropertyTable>(isMangatory, pt));

                                                // All GUIDs from the built table's entries are
                                                // flattened into the result, in entry order.
                                                foreach(var gfGuid in pt.Entries.Where(item => item.value is Guid[]).SelectMany(item => (Guid[])item.value))
                                                {
                                                    guidList.Add(gfGuid);
                                                    isMandatoryGeofenceList.Add(isMangatory);
                                                }

                                                break;
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // Without a property, the geozone's own GUID list is used
                                // directly, and every GUID in it is mandatory.
                                foreach (var gfItem in gf.GFGuidList)
                                {
                                    guidList.Add(gfItem);
                                    isMandatoryGeofenceList.Add(isMangatory);
                                }
                            }
                        }
                    }
                }
            }
            // Only the mandatory flag of each table is returned; the rebuilt tables in Item2 are
            // dropped.
            return new Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>>(guidList.ToArray(), isMandatoryGeofenceList.ToArray(), propsMasterGFSets.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Item1));
        }
    }
}
