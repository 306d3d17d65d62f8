/*
 * Fills whole-range per-record arrays for a device parameter and works out which names its
 * expression depends on. FillRecordFlags builds the two bit masks of valid and settable records.
 * FillDurationArrays builds the cumulative durations and per-channel period cursors.
 * FillCoordinateIndexes builds four coordinate-segment cursors. TryFillByExpression strips
 * "MCHPF_" from the expression and tries three sources in order: an exact delegate from
 * directFillDict, a literal constant, then a named value from the property table. The date and
 * duration fillers take the same parameters as those delegates and read the masks and durArr, so
 * FillRecordFlags and FillDurationArrays must run before them.
 */
using GarraTix;
using ZennoDor.Classes;
using BINParser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler;

public sealed partial class DeviceParameter : DeviceParametersGroup
{
    /// <summary>Метод заполняет вычисленный параметр счетом.</summary>
    internal static void FillCounter(DeviceParameter thisParam, DataArrays computeInfoArrays, int polynomIndexes)
    {
        // Only Valuable parameters whose return type is neither Date nor Time get a counter; for
        // any other parameter the count array keeps its contents.
        if (thisParam.type != DeviceParameterType.Valuable || thisParam.returnType == ReturnType.Date || thisParam.returnType == ReturnType.Time) return;
        double[] arrRun = computeInfoArrays.run;
        if (arrRun == null) return;
        Array[] arrTabular = computeInfoArrays.tabular;
        // The tabular slots are read relative to polynomIndexes: the base slot is used only for
        // its length, +4 receives the running counter and +5 holds per-record injection flags as
        // ints.
        double[] count = arrTabular[polynomIndexes + 4] as double[];
        if (count == null) return;
        Array polyValues = arrTabular[polynomIndexes];
        int[] injectoins = arrTabular[polynomIndexes + 5] as int[];
        int length = polyValues.Length;
        // value2 is the previous record's injection flag and valRun the previous run value; both
        // start at 0, so the first record's delta is measured from zero.
        int value2 = 0;
        double valRun = 0.0;
        double val = 0.0;
        for (int i = 0; i < length; i++)
        {
            int value = injectoins[i];
            bool flag = false;
            // The kind decides which records add their run delta. Fuel used needs both the
            // previous and the current flag nonzero, fuel rate only the current one, and engine
            // rate only the previous one; any other kind never adds, so count stays zero. Example:
            // run [10, 15, 22], flags [1, 1, 0] gives FuelUsed [0, 5, 5], FuelRate [10, 15, 15]
            // and EngineRate [0, 5, 12].
            switch (thisParam.kind)
            {
                case DeviceParameterKind.FuelUsed:
                case DeviceParameterKind.FuelUsedRUT:
                case DeviceParameterKind.FuelUsedMED:
                    flag = value2 != 0 && value != 0;
                    break;
                case DeviceParameterKind.FuelRate:
                case DeviceParameterKind.FuelRateRUT:
                    flag = value != 0;
                    break;
                case DeviceParameterKind.EngineRate:
                case DeviceParameterKind.EngineRateRUT:
                    flag = value2 != 0;
                    break;
            }
            if (flag)
            {
                val += (arrRun[i] - valRun);
            }
            value2 = value;
            valRun = arrRun[i];
            // Written for every record, so count is a running total that keeps its last value
            // through records whose delta was not added.
            count[i] = val;
        }
    }
    /// <summary>Метод заполняет счетчик типов фильтров выборки.</summary>
    internal static void FillRecordFlags(DataArrays dataArrays, HandlerArrays handlerArrays)
    {
        int itemsCount = handlerArrays.itemsCount;
        // Both masks are created and stored on dataArrays before the fakeData check, so with fake
        // data they exist but stay all false.
        AGBitArray bitArray = dataArrays.trueTypesArray = new AGBitArray(itemsCount);
        AGBitArray bitArray2 = dataArrays.canSetRecordsArray = new AGBitArray(itemsCount);
        if (handlerArrays.fakeData)
        {
            return;
        }
        var arrRecords = dataArrays.records;
        var arrFiltertations = handlerArrays.dtf;
        for (int i = 0; i < itemsCount; i++)
        {
            int typeId = (int)arrRecords[i].TypeId;
            // A type id outside [0, setRecordArrayLength) leaves both bits false, and that bound
            // also keeps the passInvTimeTypes lookup in range.
            if (typeId >= 0 && typeId < CrdIndependentFields.setRecordArrayLength)
            {
                bitArray[i] = true;
                // A record is settable when its filtration byte is 0 or 1, when both its
                // filtration value and its type pass the inverse-time tables, or when its type id
                // is 65. Because this check sits inside the type check, every settable bit is also
                // a true-type bit.
                if ((byte)arrFiltertations[i] <= 1 || (CrdIndependentFields.passInvTimeDTF[(byte)arrFiltertations[i]] && CrdIndependentFields.passInvTimeTypes[typeId]) || typeId == 65)
                {
                    bitArray2[i] = true;
                }
            }
        }
    }
    /// <summary>Метод заполняет массивы, отображающие длительности устройств и позиции периодов в массивах устройств.</summary>
    internal static void FillDurationArrays(DataArrays dataArrays, HandlerArrays handlerArrays)
    {
        TimeSpan[] durTimes = handlerArrays.interval;
        HandlerFreqData[] arrFreqData = handlerArrays.freqData;
        int length = arrFreqData.Length;
        TimeSpan[] durArr = new TimeSpan[handlerArrays.itemsCount];
        // fiArr[i, j] holds, for record i, the cursor into freqData[j].pos for channel j.
        int[,] fiArr = new int[handlerArrays.itemsCount, length];
        TimeSpan tmpDur = TimeSpan.Zero;
        int[] freqDataI = new int[length];
        int i = 0;
        try
        {
            // Header loaders are skipped. Records of the remaining loaders share one running index
            // i, which also indexes interval and the output arrays.
            foreach (var item in dataArrays.loadersInfo.Where(x => !x.isHeader))
            {
                List<DeviceRecord> items = item.items;
                for (int k = 0, count1 = items.Count; k < count1; k++)
                {
                    // durArr is a prefix sum of the intervals: intervals of 1 s, 2 s and 3 s give
                    // 1 s, 3 s and 6 s.
                    tmpDur += durTimes[i];
                    durArr[i] = tmpDur;
                    for (int j = 0; j < length; j++)
                    {
                        // Each channel cursor moves forward by at most one step per record, and
                        // only once the position it points at is below i. Example with pos [0, 2,
                        // 5]: records 0..3 get cursors 0, 1, 1, 2.
                        if (arrFreqData[j].pos[freqDataI[j]] < i) freqDataI[j]++;
                        fiArr[i, j] = freqDataI[j];
                    }
                    i++;
                }
            }
        }
        catch(Exception ex)
        {
            // Any exception stops the loop and is only logged. The arrays are still stored below,
            // and the records after the failure stay zero.
            GlobalSettings.LogError("При заполнении массивов с индексамии каналов произошла ошибка: " +  ex.Message);
        }

        handlerArrays.durArr = durArr;
        handlerArrays.fiArr = fiArr;
    }
    /// <summary>Метод заполняет массивы, отображающие индексы устройств изделия и позиции периодов в массивах устройств.</summary>
    internal static void FillCoordinateIndexes(DataArrays dataArrays, HandlerArrays handlerArrays)
    {
        // Without coordinate positions, the four index arrays already on handlerArrays are left as
        // they are.
        if (handlerArrays.crdPos == null) return;
        int[] crdPos = handlerArrays.crdPos;
        int[] ciArr = new int[handlerArrays.itemsCount];
        int[] siArr = new int[handlerArrays.itemsCount];
        int[] niArr = new int[handlerArrays.itemsCount];
        int[] piArr = new int[handlerArrays.itemsCount];
        int ciI = 0;
        int siI = 0;
        int niI = 0;
        int piI = 0;
        int j = 0;
        try
        {
            foreach (var item in dataArrays.loadersInfo.Where(x => !x.isHeader))
            {
                List<DeviceRecord> items = item.items;
                for (int k = 0, count1 = items.Count; k < count1; k++)
                {
                    // Four cursors run over crdPos and each moves by at most one step per record.
                    // ci tests the next entry with <=, si the next entry with <, ni the current
                    // entry with <=, and pi the current entry with <. Example with crdPos [0, 3,
                    // 6]: at j = 3 they are ci 1, si 0, ni 2, pi 1, and at j = 4 they are 1, 1, 2,
                    // 2.
                    if (crdPos[ciI + 1] <= j) ciI++;
                    if (crdPos[siI + 1] < j) siI++;
                    if (crdPos[niI] <= j) niI++;
                    if (crdPos[piI] < j) piI++;
                    ciArr[j] = ciI;
                    siArr[j] = siI;
                    niArr[j] = niI;
                    piArr[j] = piI;
                    j++;
                }
            }
        }
        catch (Exception ex)
        {
            // As in FillDurationArrays, a failure is logged and the partly filled arrays are still
            // assigned.
            GlobalSettings.LogError("При заполнении массивов с индексамии каналов произошла ошибка: " + ex.Message);
        }
        handlerArrays.ciArr = ciArr;
        handlerArrays.siArr = siArr;
        handlerArrays.niArr = niArr;
        handlerArrays.piArr = piArr;
    }
    /// <summary>
    /// Method that find expressions that this device parameteer use in one expression and one settings. 
    /// Then this meethod find indexes of used DesignerParams in expression and root configuration.
    /// And then this method legacy all used designers in one list.
    /// </summary>
    public HashSet<string> GetListDependencies(List<DesignerParam> designerParamsList)
    {
        // Names come from asm when this parameter has refs, from settings when settings has refs,
        // and from the graph-field designers. "settings" is added as well when the expression or
        // settings contain any names4 token.
        HashSet<string> hashSet = new HashSet<string>();
        if (hasRefs)
        {
            hashSet.UnionWith(asm.GetDependencies());
        }
        if (settings.hasRefs)
        {
            hashSet.UnionWith(settings.GetDependencies());
        }
        hashSet.UnionWith(GetListDesignersDependencies(designerParamsList));
        if (UsedMCHP())
        {
            hashSet.Add("settings");
        }
        return hashSet;
    }
    private bool UsedMCHP()
    {
        return UsedMCHP(expression) || settings.UsedMCHP();
    }
    public static bool UsedMCHP(string expression)
    {
        if (string.IsNullOrWhiteSpace(expression))
        {
            return false;
        }
        // Ordinal substring search over the names4 entries; the first hit returns true.
        string[] parameterBuildinHubs = names4;
        for (int index = 0; index < parameterBuildinHubs.Length; index++)
        {
            if (expression.IndexOf(parameterBuildinHubs[index], StringComparison.Ordinal) != -1)
            {
                return true;
            }
        }
        return false;
    }
    private HashSet<string> GetListDesignersDependencies(List<DesignerParam> designerParamsList)
    {
        HashSet<string> stringSet = new HashSet<string>();
        // Graph-field indexes from settings and from the expression are merged, so an index named
        // in both is looked up once.
        HashSet<int> valueList = new HashSet<int>();
        valueList.UnionWith(settings.GetIndexGFFromSettings());
        valueList.UnionWith(GetIndexGFFromExpression(expression));
        if (valueList.Any<int>())
        {
            // An index is a position in the GraphField expressions list returned here, so the
            // result depends on that list's order. Indexes outside the list are dropped.
            List<string> list = designerParamsList.GetExpressionListByType(GarraTix.ParamGroupType.GraphField).Select<DesignerParamExpression, string>(dp => dp.uniqueName).ToList<string>();
            foreach (int num in valueList)
            {
                if (num >= 0 && num < list.Count)
                    stringSet.Add(list[num]);
            }
        }
        return stringSet;
    }
    /// <summary>Используемые вычисленные параметры (название) в выражении.</summary>
    /// <returns>Индексы вычисленных параметров.</returns>
    public static HashSet<int> GetIndexGFFromExpression(string expression)
    {
        HashSet<int> hashSet = new HashSet<int>();
        if (string.IsNullOrWhiteSpace(expression))
        {
            return hashSet;
        }

        // GeofenceNumbers is run on the expression with each names3 pattern, and the numbers from
        // all patterns are merged.
        string[] patternHubs = names3;

        for (int ind = 0; ind < patternHubs.Length; ind++)
        {
            hashSet.UnionWith(GeofenceNumbers(expression, patternHubs[ind]));
        }

        // Only the first four entries of names1 and names2 are checked. A hit on either array at
        // position 0..3 adds that position as an index, so both arrays need at least four entries.
        for (int ind = 0; ind < 4; ind++)
        {
            if (expression.IndexOf(names1[ind], StringComparison.Ordinal) != -1)
            {
                hashSet.Add(ind);
            }
            if (expression.IndexOf(names2[ind], StringComparison.Ordinal) != -1)
            {
                hashSet.Add(ind);
            }
        }

        return hashSet;
    }
    /// <summary>
    /// Метод присваивает значения выражения для всего полигона.
    /// </summary>
    /// <param name="expression">Выражение.</param>
    /// <param name="returnType">Тип возвращаемого значения, и тип присваиваемого массиваю.</param>
    /// <param name="dataArrays">Массивы данных (рассчитанные) до и во время выполнения задачи.</param>
    /// <param name="handlerArrays">Массив данных об полигоне до и во время выполнения задачи.</param>
    /// <param name="dataType">Новое свойство изменяемых значений параметра свойства.</param>
    /// <param name="hubTexts">Тексты, основные, от оборудования с машины для подстановки в выражении исчислений.</param>
    /// <param name="text">Основной текст для подстановки в выражении исчислений.</param>
    /// <param name="Arr">Массив значений для записи.</param>
    /// <param name="arrayOfBool">Новый массив с значениями флага фильтрации задачей записей.</param>
    /// <returns>Может ли присвоить значение.</returns>
    private static bool TryFillByExpression(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, ref ElementType elemType)
    {
        // Only null is rejected here; an empty or blank expression still goes through all three
        // lookups.
        if (expression == null)
        {
            return false;
        }
        //удаление из выражении новых подключений параметров с флагами, начинающихся на MCHPF_
        string key = expression.Replace("MCHPF_", "");
        DirectFill DirectFillAction;
        // The first source that reports true ends the search: an exact dictionary match, then a
        // literal constant, then a prefix-based table lookup. The masks from FillRecordFlags are
        // passed along, so they must already be built.
        if (directFillDict.TryGetValue(key, out DirectFillAction))
        {
            return DirectFillAction(key, returnType, dataArrays, handlerArrays, ref dataType, hubTexts, text, Arr, arrayOfBool, arrValueUpdateType, dataArrays.trueTypesArray, dataArrays.canSetRecordsArray, ref elemType);
        }
        if (TryFillConstant(key, returnType, dataArrays, handlerArrays, ref dataType, hubTexts, text, Arr, arrayOfBool, arrValueUpdateType, dataArrays.trueTypesArray, dataArrays.canSetRecordsArray, ref elemType))
        {
            return true;
        }
        return TryFillFromHub(key, returnType, dataArrays, handlerArrays, ref dataType, hubTexts, text, Arr, arrayOfBool, arrValueUpdateType, dataArrays.trueTypesArray, dataArrays.canSetRecordsArray, ref elemType);
    }
    /// <summary>
    /// Метод проверяет, может ли тип возвращаемого значения задаваться константой.
    /// </summary>
    /// <param name="returnType">Тип возвращаемого значения, и тип присваиваемого массиваю.</param>
    /// <returns>Может ли присвоить значение.</returns>
    private static bool IsConstantReturnType(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        // True for Integer, Number, Timer and Value; all other return types give false, and no
        // other parameter is read.
        if (returnType != ReturnType.Integer && returnType != ReturnType.Number && returnType != ReturnType.Timer && returnType != ReturnType.Value)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Метод присваивает значения выражения для всего полигона, если выражение есть константа.
    /// </summary>
    /// <param name="expression">Выражение.</param>
    /// <param name="returnType">Тип возвращаемого значения, и тип присваиваемого массиваю.</param>
    /// <param name="dataArrays">Массивы данных (рассчитанные) до и во время выполнения задачи.</param>
    /// <param name="handlerArrays">Массив данных об полигоне до и во время выполнения задачи.</param>
    /// <param name="dataType">Новое свойство изменяемых значений параметра свойства.</param>
    /// <param name="hubTexts">Тексты, основные, от оборудования с машины для подстановки в выражении исчислений.</param>
    /// <param name="Arr">Массив значений для записи.</param>
    /// <param name="canSetRecordsArray">Новый массив с значениями флага фильтрации полей с временнем записей.</param>
    /// <returns>Может ли присвоить значение.</returns>
    private static bool TryFillConstant(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        // The whole key is parsed as a literal of the type that matches returnType and written to
        // the first itemsCount slots. Arr must be that array type or the cast throws. Return types
        // without a case, Integer among them, give false.
        switch (returnType)
        {
            case ReturnType.Boolean:
                if (bool.TryParse(expression, out var result2))
                {
                    // A null Arr casts to a null bool[], and the constant then goes to arrayOfBool
                    // instead.
                    bool[] array2 = (bool[])Arr;
                    if (array2 != null)
                    {
                        for (int index = 0; index < handlerArrays.itemsCount; index++)
                        {
                            array2[index] = result2;
                        }
                    }
                    else
                    {
                        for (int index = 0; index < handlerArrays.itemsCount; index++)
                        {
                            arrayOfBool[index] = result2;
                        }
                    }

                    return true;
                }
                break;
            case ReturnType.Byte:
                if (byte.TryParse(expression, out var result))
                {
                    byte[] array3 = (byte[])Arr;
                    for (int index = 0; index < handlerArrays.itemsCount; index++)
                    {
                        array3[index] = result;
                    }

                    return true;
                }
                break;
            case ReturnType.Number:
                if (int.TryParse(expression, out var result4))
                {
                    int[] array4 = (int[])Arr;
                    for (int index = 0; index < handlerArrays.itemsCount; index++)
                    {
                        array4[index] = result4;
                    }

                    return true;
                }
                break;
            case ReturnType.Timer:
                if (long.TryParse(expression, out var result5))
                {
                    long[] array5 = (long[])Arr;
                    for (int index = 0; index < handlerArrays.itemsCount; index++)
                    {
                        array5[index] = result5;
                    }

                    return true;
                }
                break;
            case ReturnType.Value:
                // double.TryParse without a format provider uses the current culture, so the
                // accepted decimal separator depends on it.
                if (double.TryParse(expression, out var result6))
                {
                    double[] array6 = (double[])Arr;
                    for (int index = 0; index < handlerArrays.itemsCount; index++)
                    {
                        array6[index] = result6;
                    }

                    return true;
                }
                break;
        }

        return false;
    }

    /// <summary>
    /// Метод присваивает значения выражения для всего полигона из данных оборудования.
    /// </summary>
    /// <param name="expression">Выражение.</param>
    /// <param name="returnType">Тип возвращаемого значения, и тип присваиваемого массиваю.</param>
    /// <param name="dataArrays">Массивы данных (рассчитанные) до и во время выполнения задачи.</param>
    /// <param name="handlerArrays">Массив данных об полигоне до и во время выполнения задачи.</param>
    /// <param name="dataType">Новое свойство изменяемых значений параметра свойства.</param>
    /// <param name="hubTexts">Тексты, основные, от оборудования с машины для подстановки в выражении исчислений.</param>
    /// <param name="text">Основной текст для подстановки в выражении исчислений.</param>
    /// <param name="Arr">Массив значений для записи.</param>
    /// <param name="canSetRecordsArray">Новый массив с значениями флага фильтрации полей с временнем записей.</param>
    /// <returns>Может ли присвоить значение.</returns>
    private static bool TryFillFromHub(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        // Only String, Value and Time can be read from the property table. Within a branch the
        // prefixes are tried in a fixed order, and the first one parseParameterName accepts is
        // used.
        switch (returnType)
        {
            default:
                return false;
            case ReturnType.String:
            {
                #region MCHP_Text
                string tabParamName4 = parseParameterName(expression, "MCHP_Text_", "");
                if (tabParamName4 != null)
                {
                    // The callback receives a table value o and the target record index j. The
                    // string cast throws if the value is of another type.
                    executeOnPropertyTable(tabParamName4, dataArrays, handlerArrays, delegate(object o, int i, int j)
                    {
                        Arr.SetValue((string)o, j);
                    });
                    return true;
                }

                tabParamName4 = parseParameterName(expression, "MCHP_Message_", "");
                if (tabParamName4 != null)
                {
                    executeOnPropertyTable(tabParamName4, dataArrays, handlerArrays, delegate (object o, int i, int j)
                    {
                        Arr.SetValue((string)o, j);
                    });
                    return true;
                }

                tabParamName4 = parseParameterName(expression, "MCHP_Text_", "1");
                if (tabParamName4 != null)
                {
                    // The first record reached keeps its text, and each later one is overwritten
                    // with an empty string. RecalcUniqueCount is raised if at least one record was
                    // reached.
                    bool wasFind4 = false;
                    executeOnPropertyTable(tabParamName4, dataArrays, handlerArrays, delegate (object o, int i, int j)
                    {
                        Arr.SetValue((string)o, j);
                        if (wasFind4) Arr.SetValue("", j);
                        wasFind4 = true;
                    });
                    if (wasFind4) dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
                    return true;
                }

                tabParamName4 = parseParameterName(expression, "MCHP_Message_", "1");
                if (tabParamName4 != null)
                {
                    bool wasFind4 = false;
                    executeOnPropertyTable(tabParamName4, dataArrays, handlerArrays, delegate (object o, int i, int j)
                    {
                        Arr.SetValue((string)o, j);
                        if (wasFind4) Arr.SetValue("", j);
                        wasFind4 = true;
                    });
                    if (wasFind4) dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
                    return true;
                }

                string tabParamName2 = parseParameterName(expression, "MCHP_String_", "");
                if (tabParamName2 != null)
                {
                    // The value is stored uncast, so Arr must be able to hold whatever type the
                    // table gives.
                    executeOnPropertyTable(tabParamName2, dataArrays, handlerArrays, delegate (object o, int i, int j)
                    {
                        Arr.SetValue(o, j);
                    });
                    return true;
                }
                return false;
                #endregion
            }
            case ReturnType.Value:
            {
                #region MCHP_AIR
                string tabParamName3 = parseParameterName(expression, "MCHP_AIR_", "");
                if (tabParamName3 != null)
                {
                    executeOnPropertyTable(tabParamName3, dataArrays, handlerArrays, delegate (object o, int i, int j)
                    {
                        // An unboxing cast: the table value must be a boxed double, or the cast
                        // throws.
                        Arr.SetValue((double)o, j);
                    });
                    return true;
                }
                return false;
                #endregion
            }
            case ReturnType.Time:
            {
                string tabParamName = parseParameterName(expression, "MCHP_Time_", "");
                if (tabParamName != null)
                {
                    executeOnPropertyTable(tabParamName, dataArrays, handlerArrays, delegate (object o, int i, int j)
                    {
                        Arr.SetValue(o, j);
                    });
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>Метод заполняет массив временем записей (UTC).</summary>
    private static bool FillDates(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        // Arr must be a DateTime[] of at least itemsCount length; dataArrays.udt supplies the
        // values.
        if (returnType != ReturnType.Date)
        {
            return false;
        }
        DateTime[] timeArr = (DateTime[])Arr;
        DateTime[] tArr = dataArrays.udt;
        DateTime t = default(DateTime);
        for (int i = 0; i < handlerArrays.itemsCount; i++)
        {
            t = tArr[i];
            // A record with a valid type marks MainDescription in the update types, when they are
            // given, and raises RecalcUniqueCount. The value itself is written for every record
            // either way.
            if (trueTypesArray[i])
            {
                if (arrValueUpdateType != null) arrValueUpdateType[i] |= ValueUpdateType.MainDescription;
                dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
            }
            timeArr[i] = t;
        }
        return true;
    }

    /// <summary>Метод заполняет массив локальным временем записей.</summary>
    private static bool FillLocalDates(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        if (returnType != ReturnType.Date)
        {
            return false;
        }
        // The zone comes from the compute info's init info and is applied to each record's UTC
        // time.
        TimeZoneInfo timeZoneInfo = dataArrays.computeInfo.initInfo.timeZoneInfo;
        DateTime[] timeArr = (DateTime[])Arr;
        DateTime[] tArr = dataArrays.udt;
        DateTime t = default(DateTime);
        for (int i = 0; i < handlerArrays.itemsCount; i++)
        {
            // A MinValue entry is not converted, so it repeats the previous record's local time,
            // or default(DateTime) if no earlier entry was valid. Example at UTC+3: [10:00Z,
            // MinValue] gives [13:00, 13:00].
            if (tArr[i] != DateTime.MinValue)
            {
                t = TimeZoneInfo.ConvertTimeFromUtc(tArr[i], timeZoneInfo);
            }
            if (trueTypesArray[i])
            {
                if (arrValueUpdateType != null) arrValueUpdateType[i] |= ValueUpdateType.MainDescription;
                dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
            }
            timeArr[i] = t;
        }
        return true;
    }

    /// <summary>Метод заполняет массив накопленной длительностью.</summary>
    private static bool FillDurations(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        if (returnType != ReturnType.Duration)
        {
            return false;
        }
        TimeSpan[] timeSpanArr2 = (TimeSpan[])Arr;
        // durArr comes from FillDurationArrays, which must already have run over the same
        // itemsCount records.
        TimeSpan[] durArr2 = handlerArrays.durArr;
        TimeSpan dur2 = default(TimeSpan);
        for (int i = 0; i < handlerArrays.itemsCount; i++)
        {
            dur2 = durArr2[i];
            if (trueTypesArray[i])
            {
                if (arrValueUpdateType != null) arrValueUpdateType[i] |= ValueUpdateType.MainDescription;
                dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
            }
            timeSpanArr2[i] = dur2;
        }
        return true;
    }

    /// <summary>Метод заполняет массив накопленной длительностью в часах.</summary>
    private static bool FillDurationHours(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        if (returnType != ReturnType.Value)
        {
            return false;
        }
        double[] arrForUse = (double[])Arr;
        TimeSpan[] durArr = handlerArrays.durArr;
        double d = 0.0;
        for (int i = 0; i < handlerArrays.itemsCount; i++)
        {
            // The cumulative duration is converted to fractional hours: 90 minutes gives 1.5.
            d = durArr[i].TotalHours;
            if (trueTypesArray[i])
            {
                if (arrValueUpdateType != null) arrValueUpdateType[i] |= ValueUpdateType.MainDescription;
                dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
            }
            arrForUse[i] = d;
        }
        return true;
    }

    /// <summary>Метод заполняет массив накопленной длительностью в минутах.</summary>
    private static bool FillDurationMinutes(string expression, ReturnType returnType, DataArrays dataArrays, HandlerArrays handlerArrays, ref CrdIndependentFields.DataType dataType, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> hubTexts, string text, Array Arr, bool[] arrayOfBool, ValueUpdateType[] arrValueUpdateType, AGBitArray trueTypesArray, AGBitArray canSetRecordsArray, ref ElementType elemType)
    {
        if (returnType != ReturnType.Value)
        {
            return false;
        }
        double[] arrForUse = (double[])Arr;
        TimeSpan[] durArr = handlerArrays.durArr;
        double d = 0.0;
        for (int i = 0; i < handlerArrays.itemsCount; i++)
        {
            // The cumulative duration is converted to fractional minutes: 90 seconds gives 1.5.
            d = durArr[i].TotalMinutes;
            if (trueTypesArray[i])
            {
                if (arrValueUpdateType != null) arrValueUpdateType[i] |= ValueUpdateType.MainDescription;
                dataType |= CrdIndependentFields.DataType.RecalcUniqueCount;
            }
            arrForUse[i] = d;
        }
        return true;
    }
}
