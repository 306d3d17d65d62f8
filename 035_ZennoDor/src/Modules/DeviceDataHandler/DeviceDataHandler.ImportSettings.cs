/*
 * Converts imported element settings into the settings arrays that the host keeps in mAttributes,
 * and answers several device queries through the IZennoDor shell. ImportSettings has two device
 * branches that build a new CalcPrmsSettings and carry over the previous UI selection, and a
 * data-source branch that parses a comma-separated value before filling defaults. The
 * inspected-objects query and the calculation-settings query both read inherited settings from the
 * shell. CalcWeightArrays builds cumulative weight arrays and weighted sums for totals, reusing
 * arrays through key-to-index caches kept in DataArrays. GetParamValue reads a numeric value
 * either directly or from the property registry at a given time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Loader;

using GarraTix;
using GarraTix.Extenders;
using static GarraTix.Extenders.StringExtenders;

using ZennoDor.Classes;


namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// class that handles AutoGRAPH ver.3 format device data files
    /// </summary>
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Преобразование* импортируемых настроек
        /// </summary>
        /// <param name="mType">тип элемента, для которого осуществляется импорт настроек</param>
        /// <param name="mPropDic">словарь "наименование свойства": "словарь поступающих настроек" (источник данных)</param>
        void IAutoGRAPHModule.ImportSettings(ElementType mType, string mParameter, Dictionary<string, Dictionary<string, ElementImportData>> mPropDic, object mParent, 
                                   object mSettings, ref object mAttributes, ref object mDefSettings, ref object mItems, ref object mProps, int fSUPImp)
        {
            if (mType == ElementType.Device)
            {
                if (mParameter == "Settings")
                {
                    // A null result means nothing was produced, and mAttributes is then left
                    // unchanged.
                    CalcPrmsSettings newSets = CreateImportedCalcPrmsSettings(mPropDic, ref mDefSettings, shellProvider ?? shellProvider);
                    if (newSets != null)
                    {
                        if (mAttributes is GarraTix.IAutoGRAPHSettings[] setArr)     //кажется, это всегда так
                        {
                            // The first slot is read as the previous CalcPrmsSettings. A null slot
                            // skips the whole carry-over, so the new settings keep their own
                            // selection and UI state.
                            var oldSets = (CalcPrmsSettings)setArr[0];
                            if (oldSets != null)
                            {
                                if (oldSets.designerParamsList != null && newSets.designerParamsList != null)
                                {   //если в новых настройках заданы сохранённые в них наименование и GUID параметра,
                                    //ищем список параметров, которому принадлежит найденный параметр, и назначаем его активным:
                                    var par = oldSets.designerParamsList.FirstOrDefault(dp => dp.ParamName == oldSets.selParameterName && dp.ParamGuid == oldSets.SelectedGuid);
                                    if (par != null)
                                    {
                                        // For UserChoice parameters the counterpart is found by
                                        // group type; for others it is found by name. The GUID is
                                        // always taken from the new list, so SelectedGuid points
                                        // into newSets.designerParamsList.
                                        DesignerParam _par = par.paramType == ParamType.UserChoice ? 
                                                             newSets.designerParamsList.GetParamByType(par.ParamGroupType) :
                                                             newSets.designerParamsList.FirstOrDefault(dp => dp.ParamName == par.ParamName);
                                        if (_par != null)
                                            newSets.SelectedGuid = _par.ParamGuid;
                                    }
                                }
                                // These UI fields are copied whenever old settings exist, even
                                // when no matching parameter was found above.
                                newSets.selParameterName = oldSets.selParameterName;
                                newSets.settingsTabPage = oldSets.settingsTabPage;
                                newSets.selParameterList = oldSets.selParameterList;
                                newSets.prmsTreeHeight = oldSets.prmsTreeHeight;
                            }
                        }
                        // The whole array is replaced with six slots. Slot 0 holds the imported
                        // settings, slot 3 holds correction settings built from its alineTrack and
                        // registerMovement, and the other slots get fresh instances.
                        mAttributes = new GarraTix.IAutoGRAPHSettings[] { 
                                    newSets, 
                                    new OnlineCalcSettings(),
                                    new RoutesSettings(),
                                    new CorrByPrmsSettings { alineTrack = new ConditionProps(newSets.alineTrack), registerMovement = new ConditionProps(newSets.registerMovement) },
                                    new TasksSettings() { },
                                    new TemplatesSettings() { } };
                    }
                }
                else if (mParameter == "CalcPrmsSettingsList")
                {
                    // Same carry-over as the "Settings" branch, but the settings come from
                    // CreateCalcPrmsSettings and the result array is sparse.
                    CalcPrmsSettings newSets2 = CreateCalcPrmsSettings(mPropDic, ref mDefSettings, shellProvider ?? shellProvider);
                    if (newSets2 != null)
                    {
                        if (mAttributes is GarraTix.IAutoGRAPHSettings[] setArr)
                        {
                            var oldSets = (CalcPrmsSettings)setArr[0];
                            if (oldSets != null)
                            {
                                if (oldSets.designerParamsList != null && newSets2.designerParamsList != null)
                                {   //если в новых настройках заданы сохранённые в них наименование и GUID параметра,
                                    //ищем список параметров, которому принадлежит найденный параметр, и назначаем его активным:
                                    var par = oldSets.designerParamsList.FirstOrDefault(dp => dp.ParamName == oldSets.selParameterName && dp.ParamGuid == oldSets.SelectedGuid);
                                    if (par != null)
                                    {
                                        DesignerParam _par = par.paramType == ParamType.UserChoice ? 
                                                             newSets2.designerParamsList.GetParamByType(par.ParamGroupType) :
                                                             newSets2.designerParamsList.FirstOrDefault(dp => dp.ParamName == par.ParamName);
                                        if (_par != null)
                                            newSets2.SelectedGuid = _par.ParamGuid;
                                    }
                                }
                                newSets2.selParameterName = oldSets.selParameterName;
                                newSets2.settingsTabPage = oldSets.settingsTabPage;
                                newSets2.selParameterList = oldSets.selParameterList;
                                newSets2.prmsTreeHeight = oldSets.prmsTreeHeight;
                            }
                        }
                        // Only slots 0 and 3 can be filled; slots 1, 2, 4 and 5 stay null.
                        var newSetArr = new GarraTix.IAutoGRAPHSettings[6];
                        newSetArr[0] = newSets2;
                        // Slot 3 stays null when neither condition has a non-blank parameter. For
                        // example, alineTrack null and registerMovement.parameter "  " gives null;
                        // either one set gives a CorrByPrmsSettings.
                        newSetArr[3] = string.IsNullOrWhiteSpace(newSets2.alineTrack?.parameter) && string.IsNullOrWhiteSpace(newSets2.registerMovement?.parameter) ?
                                       null :
                                       new CorrByPrmsSettings { alineTrack = new ConditionProps(newSets2.alineTrack), registerMovement = new ConditionProps(newSets2.registerMovement) };
                        mAttributes = newSetArr;
                    }
                }
            }
            else if (mType == ElementType.DataSource && mParameter == "SourceSettings")
            {
                GarraTix.IAutoGRAPHSettings[] setArr = (GarraTix.IAutoGRAPHSettings[])mAttributes;
                // With no existing array, four default source settings are prepared in the order
                // fixing, speed control, props, style.
                if (setArr == null)
                    setArr = new GarraTix.IAutoGRAPHSettings[] { new GFFixingSettings(), new GFSpeedCtrlSettings(), new GFPropsSettings(), new GFStyleSettings() };
                var retVal = setArr;
                bool importOk = false;
                // Parsing happens only when the GlobalSection group contains PlottedTrackDetails;
                // otherwise importOk stays false and nothing is assigned.
                if (mPropDic.TryGetValue("GlobalSection", out var dict) &&
                    dict.TryGetValue("PlottedTrackDetails", out var item))
                {
                    // pos is a shared cursor that ScanNumber and PassComma advance, so each read
                    // starts where the previous one stopped.
                    int pos = 0;
                    // These defaults remain when a field is absent; encIntervalIndex keeps 0 if
                    // the optional sixth field is missing.
                    int cursorMeasurePeriod = 0, nowOnPlotActive = -1, nowOnPlotShow = -1, lastFixOnPlotZ = 0, encodeOnPlot = -1, encIntervalIndex = 0;
                    // The value is read as numbers separated by commas. For example,
                    // "5,-1,0,0,-1,2" gives cursorMeasurePeriod 5, nowOnPlotActive -1,
                    // nowOnPlotShow 0, lastFixOnPlotZ 0, encodeOnPlot -1 and encIntervalIndex 2.
                    if (StringExtenders.ScanNumber(item.Value, ref pos, ref cursorMeasurePeriod)) //	0:CursorMeasurePeriod 
                    {
                        if (StringExtenders.PassComma(item.Value, ref pos))
                        {
                            if (StringExtenders.ScanNumber(item.Value, ref pos, ref nowOnPlotActive))     //	NowOnPlotActive (bool: -1/0)
                            {
                                if (StringExtenders.PassComma(item.Value, ref pos))
                                {
                                    if (StringExtenders.ScanNumber(item.Value, ref pos, ref nowOnPlotShow))         //	NowOnPlotShow (bool: -1/0)
                                    {
                                        if (StringExtenders.PassComma(item.Value, ref pos))
                                        {
                                            if (StringExtenders.ScanNumber(item.Value, ref pos, ref lastFixOnPlotZ))    //	LastFixOnPlotZ (bool: 0/-1)
                                            {
                                                if (StringExtenders.PassComma(item.Value, ref pos))
                                                {
                                                    if (StringExtenders.ScanNumber(item.Value, ref pos, ref encodeOnPlot))      //	EncodeOnPlot (bool: -1/0)
                                                    {
                                                        // Success needs all five leading numbers; a missing
                                                        // or malformed sixth field does not undo it.
                                                        importOk = true;
                                                        if (StringExtenders.PassComma(item.Value, ref pos))
                                                        {
                                                            StringExtenders.ScanNumber(item.Value, ref pos, ref encIntervalIndex);      //	EncIntervalIndex (from list: 0-5)
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (importOk)
                {   //при успешном прочтении делаем присвоения - важно не сделать это до успешного чтения/распознавания!
                    // Only a null mAttributes is replaced, with the default array; an existing
                    // array is kept as it was.
                    if (mAttributes == null)
                        mAttributes = retVal;
                }
            }
        }

        SourceInfo[] IDeviceDataHandler.GetSourcesInfo(IZennoDor shell, Guid deviceGuid)
        {
            // The call is forwarded to the shell's own DeviceDataHandler rather than answered from
            // this instance.
            return shell.DeviceDataHandler.GetSourcesInfo(deviceGuid);
        }

        InspectedObject[] IDeviceDataHandler.GetInspectedObjects(IZennoDor shell, Guid deviceGuid)
        {
            TechControlSettings tecContrSettings = GetTechControlSettingsForTrackAttach(shell, deviceGuid);
            // An empty array, not null, is returned when no tech control settings are found.
            if (tecContrSettings == null)
                return new InspectedObject[0];
            return tecContrSettings.InspectedObjects;
        }


        private TechControlSettings GetTechControlSettingsForTrackAttach(IZennoDor A, Guid trackGuid)
        {
            // Each step of the chain must match its pattern; if any step fails, the method returns
            // null instead of throwing. The settings are requested with inheritance, so values
            // from parent elements count.
            if(A.GetMySettings(SettingsType.CalcPrms, ElementType.Device, trackGuid, InheritType.Inherit) is IAutoGRAPHSettings[] sets &&
               sets[0] is CalcPrmsSettings srcprmSets &&
               srcprmSets.designerParamsList.GetCommonExpressionByChildType(CommonChildType.TechControlSettings) 
                  is DesignerParamExpression ex &&
               ex.Settings is TechControlSettings tecContrSettings)
            {
                return tecContrSettings;
            }
            return null;
        }

        public virtual void Close(IZennoDor shellProvider)
        {
            // Unloading starts the release of assemblies loaded into this context. Clearing the
            // field drops this object's reference so the context can be collected.
            loadContext.Unload();
            loadContext = null;
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shell, Guid deviceGuid)
        {
            var result = new List<IAutoGRAPHSettings>();
            // The schema-level settings use the default GUID; the other three sets are read for
            // the device with inheritance.
            IAutoGRAPHSettings[] commonCalcSets = shell.GetMySettings(SettingsType.Calculation, ElementType.Schema, default(Guid), InheritType.Inherit);
            IAutoGRAPHSettings[] deviceCalcSets = shell.GetMySettings(SettingsType.Calculation, ElementType.Device, deviceGuid, InheritType.Inherit);
            IAutoGRAPHSettings[] calcPrmsSets = shell.GetMySettings(SettingsType.CalcPrms, ElementType.Device, deviceGuid, InheritType.Inherit);
            IAutoGRAPHSettings[] techControlSets = shell.GetMySettings(SettingsType.TechControl, ElementType.Device, deviceGuid, InheritType.Inherit);

            // Any set that comes back null is skipped. Only the listed slots are added, so the
            // list length varies with which sets exist.
            if (commonCalcSets != null)
                result.Add(commonCalcSets[0]);
            if (deviceCalcSets != null)
                result.Add(deviceCalcSets[0]);
            if (calcPrmsSets != null)
            {
                // From the CalcPrms set, slots 0, 2, 3 and 4 are taken and slot 1 is skipped. Null
                // entries inside these slots are added as they are.
                result.Add(calcPrmsSets[0]);
                result.Add(calcPrmsSets[2]);
                result.Add(calcPrmsSets[3]);
                result.Add(calcPrmsSets[4]);
            }
            if (techControlSets != null)
                result.Add(techControlSets[0]);
            return result;
        }

        /// <summary>
        /// Returns a two-element array: weighted sums first, then weights, with one entry per
        /// parameter whose totals use mean or average values. Either part is null when no parameter
        /// qualifies.
        /// </summary>
        private static double[][][] CalcWeightArrays(DeviceParameter[] mainParams, DeviceParameter[] addParams, DeviceParameter[] extParams,
                                                     DataArrays dat, HandlerArrays handlerArrays, CrdIndependentFields crdFields, bool forTrip)
        {
            var weightSums = new List<double[]>();
            var weights = new List<double[]>();
            // Indices stored in the two caches refer to positions in these combined lists, which
            // start with the trip arrays when dat holds them.
            var allWeightSums = dat.tripWeightSumArrays == null ? new List<double[]>() : new List<double[]>(dat.tripWeightSumArrays);
            var allWeights = dat.tripWeightArrays == null ? new List<double[]>() : new List<double[]>(dat.tripWeightArrays);
            ValueUpdateType[] updTypes = null;
            // A trip pass always starts with empty caches; a final pass reuses caches left from
            // earlier calls.
            if (forTrip || dat.cachedWeightSumArrays == null)
                dat.cachedWeightSumArrays = new SortedDictionary<string, int>();
            if (forTrip || dat.cachedWeightArrays == null)
                dat.cachedWeightArrays = new SortedDictionary<string, int>();

            // tabIndex is the first tabular column of the current parameter. It advances by
            // par.length for every parameter, used or not, so tabular[tabIndex] stays aligned.
            int tabIndex = 0;
            Array[] tabular = dat.tabular;
            foreach (DeviceParameter par in mainParams.Concat(addParams).Concat(extParams))
            {
                TotalSettings ts = par.settings;
                // The trip or final usage flags are chosen by forTrip; only MeanVal or AverageVal
                // makes a parameter need weights.
                if (((forTrip ? ts.usingInTrip : ts.usingInFinal) & (UsingInTotal.MeanVal | UsingInTotal.AverageVal)) != 0)
                {
                    double[] weight;
                    // A null weight expression is trimmed to the empty key, so all parameters
                    // without a weight expression share one cached array per pass.
                    string weightExpr = (ts.weightExpression ?? string.Empty).Trim();
                    if (dat.cachedWeightArrays.TryGetValue(weightExpr, out int weightIndex))
                        weight = allWeights[weightIndex];
                    else
                    {
                        weight = new double[handlerArrays.itemsCount];
                        if (updTypes == null)
                            updTypes = new ValueUpdateType[handlerArrays.itemsCount];
                        if (ts.weightAsm.asm != null)
                        {
                            // The compiled weight expression fills weight per item, and the loop
                            // below turns it into a running sum. For example, 2, 3, 5 becomes 2,
                            // 5, 10.
                            DeviceParameter.computeParameter<double>(ts.weightExpression, ReturnType.Double, ts.weightAsm, dat, handlerArrays, new ParameterInitInfo(par.format),
                                                               weight, updTypes, true, ref crdFields, dat.tabularValLists, dat.tabularUpdLists, par.UsedParams, false);
                            double sum = 0d;
                            for (int j = 0; j < weight.Length; j++)
                            {
                                sum += weight[j];
                                weight[j] = sum;
                            }
                        }
                        else if (forTrip)
                        {
                            // With no weight expression on a trip pass, each item's duration in
                            // seconds is used as is, without accumulation.
                            TimeSpan[] durArr = handlerArrays.durArr;
                            for (int j = 0; j < weight.Length; j++)
                                weight[j] = durArr[j].TotalSeconds;
                        }
                        else
                        {
                            // With no weight expression on a final pass, weight[j] = j gives 0, 1,
                            // 2, and so on.
                            for (int j = 0; j < weight.Length; j++)
                                weight[j] = j;
                        }
                        // The recorded index equals the current count, which is the position the
                        // array takes when it is added to allWeights below.
                        dat.cachedWeightArrays.Add(weightExpr, allWeights.Count);
                    }
                    weights.Add(weight);
                    allWeights.Add(weight);

                    // The key combines expression, weight expression, return type and kind. For
                    // example, "a+b", "" and Double give "a+b||Double|" followed by the kind, so
                    // parameters that differ in any part get separate sums.
                    string sumKey = $"{(par.expression ?? string.Empty).Trim()}|{weightExpr}|{par.returnType}|{par.kind}";
                    double[] weightSum;
                    if (dat.cachedWeightSumArrays.TryGetValue(sumKey, out int sumIndex))
                        weightSum = allWeightSums[sumIndex];
                    else
                    {
                        weightSum = new double[handlerArrays.itemsCount];
                        // Without a compiled parameter assembly, the weighted-sum array stays all
                        // zeros but is still cached and returned.
                        if (par.asm.asm != null)
                            ArrayOperations.WeightedSums[(int)par.returnType](tabular[tabIndex], 0, handlerArrays.itemsCount - 1, null, -1, dat, weightSum, weight, par.kind);
                        dat.cachedWeightSumArrays.Add(sumKey, allWeightSums.Count);
                    }
                    weightSums.Add(weightSum);
                    allWeightSums.Add(weightSum);
                }
                tabIndex += par.length;
            }
            return new double[][][] { weightSums.Count > 0 ? weightSums.ToArray() : null, weights.Count > 0 ? weights.ToArray() : null };
        }

        private static void UpdateTabularUpdTypes(DataArrays dat, ValueUpdateType[] updTypes, int from, int to)
        {
            Array[] tabular = dat.tabular;
            // Only the tabular columns listed in updIndices are recomputed, each from its values
            // in the from..to range; other entries of updTypes keep their values.
            foreach (int i in dat.tabularUpdLists.updIndices)
                updTypes[i] = getMaxUpdateType(tabular[i], from, to);
        }

        internal static double? GetParamValue(ValueOrReestrParam param, IZennoDor shell, Guid deviceGuid, DateTime dt)
        {
            if (param == null)
                return null;
            object value;
            // Registry parameters are looked up by name among the device's property tables; a
            // missing name, table set or entry gives null.
            if (param.IsReestrUsed)
            {
                if (string.IsNullOrEmpty(param.ParamName))
                    return null;
                Dictionary<string, object> tables = shell.PropertiesRegistry.GetPropValueTables(ElementType.Device, deviceGuid, true);
                if (tables == null)
                    return null;
                if (!tables.TryGetValue(param.ParamName, out value))
                    return null;
                // A registry value that is not a PropertyTable goes straight to the numeric
                // conversion below.
                if (value is PropertyTable table)
                {
                    PropertyTableItem[] entries = table.Entries;
                    if (entries.Length == 0)
                        return null;
                    // The entry chosen is the nearest one positioned before dt. It is rejected
                    // when dt is earlier than its start or at or after its end, since the end is
                    // exclusive. For example, with start 10:00 and end 12:00, dt 11:59 returns the
                    // value and dt 12:00 returns null.
                    int index = table.GetNearestEntryIndex(dt, PositionType.Before);
                    if (Nullable.Compare<DateTime>(dt, entries[index].startDT) < 0)
                        return null;
                    if (entries[index].endDT.HasValue && Nullable.Compare<DateTime>(dt, entries[index].endDT) >= 0)
                        return null;
                    value = entries[index].value;
                }
            }
            else
                value = param.value;

            // Only decimal, double, int and long values are converted to double; any other type
            // gives null.
            if (value is decimal decVal)
                return decimal.ToDouble(decVal);
            if (value is double dblVal)
                return dblVal;
            if (value is int intVal)
                return intVal;
            if (value is long longVal)
                return longVal;
            return null;
        }
    }
}
