/*
 * Fills a report's parameter tables row by row. One path walks the parameters that have statuses
 * and writes one row per stage of each. Another walks trip ranges, including nested ones, and
 * writes one row per index of each range. AddStatusesList builds the ColumnInfo list that
 * AddAddressDataRow then uses to read each parameter column at a row's index, turning locations
 * into addresses and status numbers into descriptions. Each row is built in one shared dictionary
 * that is refilled and handed to addValuesToDataSet, and each loop stops once the cancellation
 * token is set.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.ReportDynamicData;
using ZennoDor.Classes;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Entry point for status rows. A null group name covers every parameter with statuses in
        /// the tabular groups, a name with the sensor prefix covers that one parameter, and any
        /// other name adds nothing.
        /// </summary>
        void AddData(IZennoDor shell, IDisposable disposable, string paramsGroupName, SharedTripInfo liteTripData, List<ColumnInfo> columns, ReportDataSet dataSet, DataArrays dataValues, Dictionary<string, object> outDict, ExportTrackSettings reportInfo, CancellationToken cancellationToken)
        {
            switch (paramsGroupName)
            {
                case null:
                    // Elements are either single parameters or groups holding parameters. A lone
                    // parameter is written without a group caption, while a group's members carry
                    // the group's caption.
                    var groupsInfo = dataValues.tabularPrmsGroupInfoArray;
                    if (groupsInfo == null)
                        return;
                    foreach (var paramsInfo in groupsInfo)
                    {
                        if (paramsInfo is DevPrmInfo prmInfo)
                        {
                            if (prmInfo.hasStatuses)
                            {
                                AddData(shell, disposable, null, prmInfo, liteTripData, columns, dataSet, dataValues, outDict, reportInfo, cancellationToken);
                                // Cancellation is checked after each parameter, so a cancelled
                                // report stops between parameters rather than finishing the whole
                                // list.
                                if (cancellationToken.IsCancellationRequested)
                                    return;
                            }
                        }
                        else
                        {
                            foreach (DevPrmInfo sensorPrm in paramsInfo.devPrmInfoArray.Where(x => x.hasStatuses))
                            {
                                AddData(shell, disposable, paramsInfo, sensorPrm, liteTripData, columns, dataSet, dataValues, outDict, reportInfo, cancellationToken);
                                if (cancellationToken.IsCancellationRequested)
                                    return;
                            }
                        }
                    }
                    break;
                default:
                    if (paramsGroupName.StartsWith(Sensor0TagKey))
                    {
                        // 6 is the length of Sensor0TagKey, so the rest of the name is the
                        // parameter's name, and the out argument gives the group it was found in.
                        var devPrmInfo = DevPrmsGroupInfo.getPrmInfoByName(paramsGroupName.Substring(6), dataValues, out var devPrmGroup);
                        if (devPrmInfo != null && devPrmInfo.hasStatuses)
                            AddData(shell, disposable, devPrmGroup, devPrmInfo, liteTripData, columns, dataSet, dataValues, outDict, reportInfo, cancellationToken);
                    }
                    break;
            }
        }
        /// <summary>
        /// Writes one row per stage of one parameter, or a single no-data row when the trip has no
        /// stages for it. The row type and description are set once and repeat on every row, e.g.
        /// group caption "Engine" and parameter caption "Ignition" give "Engine::Ignition".
        /// </summary>
        void AddData(IZennoDor shell, IDisposable disposable, DevPrmsGroupInfo prmsGroup, DevPrmInfo devPrmInfo, SharedTripInfo liteTripData, List<ColumnInfo> columns, ReportDataSet dataSet, DataArrays dataValues, Dictionary<string, object> outDict, ExportTrackSettings reportInfo, CancellationToken cancellationToken)
        {
            outDict[nameof(PrmsInfoColumn.row_Type)] = "Параметр " + devPrmInfo.name;
            outDict[nameof(PrmsInfoColumn.stage_Description)] = prmsGroup == null ? devPrmInfo.caption : (prmsGroup.caption + "::" + devPrmInfo.caption);
            StageArrays rangeStages = null;
            // rangeStages stays null when the trip has no stage map or no entry for this
            // parameter, which sends control to the no-data branch below.
            liteTripData.rangeStages?.TryGetValue(devPrmInfo.name, out rangeStages);
            var stage = rangeStages?.stage;
            if (stage != null && stage.Any())
            {
                bool needMap = reportInfo != null && reportInfo.NeedMaps;
                TrackStatusesInfo trackStatuses = null;
                liteTripData.rangeInfo?.trackStatuses.TryGetValue(devPrmInfo.name, out trackStatuses);
                // Wrapped in a one-element array because GetMapFrame takes an array of track
                // statuses.
                TrackStatusesInfo[] trackStatusesInfoArray = { trackStatuses };
                DevSwitchPrmStatusInfo[] statusOnInfoArray = devPrmInfo.onStatusesInfo;
                // Dynamic parameters take their statuses from the computed arrays. A missing
                // valArrays entry leaves the list null, since TryGetValue writes the default.
                // GroupFunction uses the group-function list, and any other defined type keeps the
                // parameter's own statuses.
                if (devPrmInfo.hasDynamicStatuses)
                {
                    switch (devPrmInfo.onStatusesDefined)
                    {
                        case StatusesDefinedType.SeveralStatusesFixed:
                        case StatusesDefinedType.Function:
                        case StatusesDefinedType.TextConditionsFunction:
                        case StatusesDefinedType.ArchiveFunction:
                        case StatusesDefinedType.FunctionDynamicMaxValues:
                        case StatusesDefinedType.SwitchElementSystem:
                        case StatusesDefinedType.CrossRowsFunction:
                        case StatusesDefinedType.CrossRowsSourceReceiverFunction:
                        case StatusesDefinedType.DynamicLimits:
                        case StatusesDefinedType.StatusesList:
                            if (dataValues.valArrays != null)
                                dataValues.valArrays.TryGetValue(devPrmInfo.name, out statusOnInfoArray);
                            break;
                        case StatusesDefinedType.GroupFunction:
                            statusOnInfoArray = dataValues.computeInfo.initInfo.gfArray;
                            break;
                    }
                }
                else
                    statusOnInfoArray = devPrmInfo.onStatusesInfo;
                // One read position per status slot: the nth stage with a given status takes the
                // nth point recorded in that status's slot, so each slot's points are consumed in
                // stage order.
                var sensorOnCurIndex = new int[trackStatusesInfoArray[0].trackStatuses.Length];
                // The stage count comes from the first of the stage arrays, and AddAddressDataRow
                // reads the other arrays at the same indices.
                var stagesCount = stage.First().Length;
                var allStages = rangeStages.stagesInfoArray;
                for (int stageIndex = 0; stageIndex < stagesCount; stageIndex++)
                {
                    var stageInfo = allStages[stageIndex];
                    outDict[PrmsInfoColumn.stage_Index.ToString()] = stageInfo.index;
                    outDict[PrmsInfoColumn.status_Index.ToString()] = stageInfo.Status;
                    int onSensorIndex;
                    // A positive status n maps to slot n - 1, and zero or less, the off state,
                    // maps to the last slot. For example, status 2 reads slot 1, and status 0 with
                    // three slots reads slot 2.
                    if (stageInfo.Status > 0)
                        onSensorIndex = stageInfo.Status - 1;
                    else
                        onSensorIndex = trackStatusesInfoArray[0].trackStatuses.Length - 1;
                    if (trackStatusesInfoArray[0].trackStatuses[onSensorIndex].statuses != null)
                    {
                        var statusPoint = trackStatusesInfoArray[0].trackStatuses[onSensorIndex].statuses[sensorOnCurIndex[onSensorIndex]++];
                        if (needMap)
                            outDict[PrmsInfoColumn.row_Image.ToString()] = GetMapFrame(liteTripData.rangeInfo, trackStatusesInfoArray,
                                reportInfo, statusPoint.coordinates.latitude, statusPoint.coordinates.longitude);
                    }
                    else
                        outDict[PrmsInfoColumn.row_Image.ToString()] = null;
                    DevSwitchPrmStatusInfo onStatus = null;
                    // Status n is described by entry n - 1 of the chosen list, and a number beyond
                    // the list gives no status. An off stage uses the first off status. With no
                    // status, the description and image cells are cleared so nothing from the
                    // previous row carries over.
                    if (stageInfo.Status > 0)
                    {
                        if (statusOnInfoArray != null && stageInfo.Status <= statusOnInfoArray.Length)
                            onStatus = statusOnInfoArray[stageInfo.Status - 1];
                    }
                    else if (devPrmInfo.offStatusInfo != null)
                        onStatus = devPrmInfo.offStatusInfo[0];
                    if (onStatus != null)
                    {
                        outDict[PrmsInfoColumn.status_Description.ToString()] = onStatus.description;
                        outDict[PrmsInfoColumn.status_Image.ToString()] = GetImageForStages(onStatus);
                    }
                    else
                    {
                        outDict[PrmsInfoColumn.status_Description.ToString()] = null;
                        outDict[PrmsInfoColumn.status_Image.ToString()] = null;
                    }
                    // The stage arrays themselves serve as the values here, so each column's
                    // creationIndex points into stage and stageIndex picks the row.
                    AddAddressDataRow(shell, dataValues.computeInfo.addrDisplayPriority,
                        dataValues.computeInfo.addDistanceToAddress, disposable, columns, stage, outDict, stageIndex, dataSet);
                    addValuesToDataSet(dataSet, outDict);
                    if (cancellationToken.IsCancellationRequested)
                        return;
                }
            }
            else
            {
                // Even with no stages, one row is written so the parameter still appears in the
                // table, with its stage and status cells cleared and the no-data text as its
                // description.
                outDict[PrmsInfoColumn.stage_Index.ToString()] = null;
                outDict[PrmsInfoColumn.status_Index.ToString()] = null;
                outDict[PrmsInfoColumn.row_Image.ToString()] = null;
                outDict[PrmsInfoColumn.status_Description.ToString()] = str_NoData;
                outDict[PrmsInfoColumn.status_Image.ToString()] = null;
                addValuesToDataSet(dataSet, outDict);
            }
        }
        /// <summary>
        /// Writes one row per index of each leaf trip range. Ranges holding nested ranges are
        /// walked recursively with the same counter passed by ref, so trips are numbered
        /// consecutively across all levels.
        /// </summary>
        static void AddTripData(IZennoDor shell, IDisposable disposable, TripRange[] tripRanges, List<ColumnInfo> columns, ReportDataSet dataSet, Dictionary<string, object> outData, DataArrays dataValues, CancellationToken cancellationToken, ref int tripCounter)
        {
            var container = (IResolverContext)GlobalSettings.Container;
            // The formatter is resolved once, from the container's current scope, before any row
            // is written.
            var typePelrimexFormatter = container.WithCurrentScope(container.CurrentScope).Resolve<IDataViewerFormatters>();
            foreach (var trip in tripRanges)
            {
                if (trip.tripRanges != null)
                    AddTripData(shell, disposable, trip.tripRanges, columns, dataSet, outData, dataValues, cancellationToken, ref tripCounter);
                else
                {
                    var readInfoArray = dataValues.tabular;
                    var shareInfo = dataValues.sharer;
                    // tripCounter is 1-based while the share table's columns are 0-based, so trip
                    // 1 reads column 0.
                    outData[PrmsInfoColumn.trip_Description.ToString()] = GetTripDescr(shareInfo, tripCounter - 1);
                    outData[PrmsInfoColumn.trip_Index.ToString()] = tripCounter;
                    // Bounds are inclusive: startPos 10 and endPos 12 give rows for indices 10, 11
                    // and 12.
                    for (int stageIndex = trip.startPos; stageIndex <= trip.endPos; stageIndex++)
                    {
                        // The stage index cell holds the type code as a number, while the
                        // description holds the same code formatted with the SwitchNamesOnly
                        // format.
                        outData[PrmsInfoColumn.stage_Index.ToString()] = (int)dataValues.typeID[stageIndex];
                        outData[PrmsInfoColumn.stage_Description.ToString()] = typePelrimexFormatter.ToCustomString(dataValues.typeID[stageIndex], "SwitchNamesOnly");
                        AddAddressDataRow(shell, dataValues.computeInfo.addrDisplayPriority, dataValues.computeInfo.addDistanceToAddress, disposable, columns, readInfoArray, outData, stageIndex, dataSet);
                        addValuesToDataSet(dataSet, outData);
                        if (cancellationToken.IsCancellationRequested)
                            return;
                    }
                    // Incremented only after a leaf range is written, so a range that holds nested
                    // ranges takes no number of its own.
                    tripCounter++;
                }
                if (cancellationToken.IsCancellationRequested)
                    return;
            }
        }

        /// <summary>
        /// Adds one parameter's column description, but only when the data set has a property with
        /// the parameter's column name. Parameters without such a property get no column, so their
        /// values are never read.
        /// </summary>
        static void AddStatusesList(DevPrmInfo paramDesc, ReportDataSet dataSet, List<ColumnInfo> columns, DataArrays dataValues, SortedDictionary<string, DevSwitchPrmStatusInfo> dynamicOnStatusesDict)
        {
            if (!dataSet.PropertyDictionary.ContainsKey(getPrmName(paramDesc)))
                return;
            var onStatusesDefinedType = paramDesc.onStatusesDefined;
            var nullChange = paramDesc;
            // splitMapPoints decides whether the column keeps the parameter's format, and
            // actReturnType picks the value getter from HumanReadableStatusOperations.
            calculateRealType(nullChange, out var actReturnType, out var dataType, out var splitMapPoints);
            DevSwitchPrmStatusInfo dynamicOnStatus = null;
            // The key is the name, the separator and the add-value type joined together, e.g. name
            // "X" with add-value type T gives "X_T".
            if (dynamicOnStatusesDict != null)
                dynamicOnStatusesDict.TryGetValue($"{paramDesc.name}{PrmInfoColumns.ReferenceColumnSeparator}{paramDesc.addValueType}", out dynamicOnStatus);
            DevSwitchPrmStatusInfo[] onStatuses = null;
            switch (onStatusesDefinedType)
            {
                case StatusesDefinedType.None:
                    onStatuses = paramDesc.onStatusesInfo;
                    break;
                case StatusesDefinedType.SeveralStatusesFixed:
                case StatusesDefinedType.Function:
                case StatusesDefinedType.FunctionDynamicMaxValues:
                case StatusesDefinedType.TextConditionsFunction:
                case StatusesDefinedType.ArchiveFunction:
                case StatusesDefinedType.SwitchElementSystem:
                case StatusesDefinedType.CrossRowsFunction:
                case StatusesDefinedType.CrossRowsSourceReceiverFunction:
                case StatusesDefinedType.DynamicLimits:
                case StatusesDefinedType.StatusesList:
                    if (dataValues.valArrays != null)
                        dataValues.valArrays.TryGetValue(paramDesc.name, out onStatuses);
                    // When the computed arrays hold no list for the parameter, its single dynamic
                    // status becomes a one-element list, so status 1 still gets a description.
                    if (onStatuses == null && dynamicOnStatus != null)
                        onStatuses = new[] { dynamicOnStatus };
                    break;
                case StatusesDefinedType.GroupFunction:
                    onStatuses = dataValues.computeInfo.initInfo.gfArray;
                    break;
                default:
                    onStatuses = null;
                    break;
            }
            // An error return type overrides every choice above with the group-function statuses.
            if (paramDesc.returnType == ReturnType.Error)
            {
                onStatuses = dataValues.computeInfo.initInfo.gfArray;
            }
            // Values are read as status numbers only for statuses parameters whose add-value type
            // is not HookValues. The format is passed only when splitMapPoints is set, otherwise
            // locations get the address's default form.
            columns.Add(new ColumnInfo(getPrmName(paramDesc), paramDesc.type == DeviceParameterType.StatusesParameter &&
                paramDesc.addValueType != AddValueType.HookValues, paramDesc.hasDynamicStatuses, paramDesc.creationIndex, ArrayOperations.HumanReadableStatusOperations[(int)actReturnType], splitMapPoints ? paramDesc.format : null, onStatuses, paramDesc.offStatusInfo, dynamicOnStatus));
        }

        /// <summary>
        /// Joins one column's cells over all rows with nothing between them, e.g. rows "A" and "B"
        /// give "AB". A null table gives null, and a table with no rows gives an empty string.
        /// </summary>
        static string GetTripDescr(string[,] shareInfo, int column)
        {
            if (shareInfo == null)
                return null;
            string descr = string.Empty;
            int rowsCount = shareInfo.GetLength(0);
            for (int row = 0; row < rowsCount; row++)
            {
                if (row > 0)
                    descr += "";
                descr += shareInfo[row, column];
            }
            return descr;
        }
    

        /// <summary>The prefix of the name of a sensor's group of parameters (the parameter's name follows it).</summary>
        private const string Sensor0TagKey = "Sensor";

        /// <summary>The names of the columns of the parameters tables.</summary>
        private static class PrmInfoColumns
        {
            /// <summary>Joins a parameter's name and which of its values a column shows (as getPrmName does).</summary>
            public const string ReferenceColumnSeparator = "_";
        }

        /// <summary>
        /// A parameter's column of a report table: its key in the data set, where its values stand (creationIndex in the
        /// arrays) and how they are read, and the statuses its values stand for (byStatuses: the value is a status's number).
        /// </summary>
        private sealed class ColumnInfo
        {
            public readonly string key;
            public readonly bool byStatuses;
            public readonly bool hasDynamicStatuses;
            /// <summary>
            /// Index into the values array handed to AddAddressDataRow; outside that array's bounds
            /// the column's value is null.
            /// </summary>
            public readonly int creationIndex;
            /// <summary>
            /// Reads the value at a row index from the column's array.
            /// </summary>
            public readonly ArrayGetter getter;
            /// <summary>The format of the address (null: the value is taken as it is).</summary>
            public readonly string format;
            /// <summary>
            /// Status n uses entry n - 1; when n is past the end, dynamicOnStatus is used instead.
            /// </summary>
            public readonly DevSwitchPrmStatusInfo[] onStatuses;
            /// <summary>
            /// Only the first entry is used, for status numbers of zero or less.
            /// </summary>
            public readonly DevSwitchPrmStatusInfo[] offStatuses;
            public readonly DevSwitchPrmStatusInfo dynamicOnStatus;

            public ColumnInfo(string key, bool byStatuses, bool hasDynamicStatuses, int creationIndex, ArrayGetter getter, string format,
                DevSwitchPrmStatusInfo[] onStatuses, DevSwitchPrmStatusInfo[] offStatuses, DevSwitchPrmStatusInfo dynamicOnStatus)
            {
                this.key = key;
                this.byStatuses = byStatuses;
                this.hasDynamicStatuses = hasDynamicStatuses;
                this.creationIndex = creationIndex;
                this.getter = getter;
                this.format = format;
                this.onStatuses = onStatuses;
                this.offStatuses = offStatuses;
                this.dynamicOnStatus = dynamicOnStatus;
            }
        }

        /// <summary>
        /// Puts the columns' values at the index into the row: a location as its address, a status's number as the status's
        /// description, the rest as read (as text where the data set keeps the column as text).
        /// </summary>
        static void AddAddressDataRow(IZennoDor shell, AddressDisplayPriority priority, bool addDistance, IDisposable disposable,
            List<ColumnInfo> columns, Array[] values, Dictionary<string, object> row, int index, ReportDataSet dataSet)
        {
            foreach (var column in columns)
            {
                // A column whose array is missing, or shorter than the index, yields null instead
                // of throwing, so every column key still gets a cell.
                Array array = column.creationIndex >= 0 && column.creationIndex < values.Length ? values[column.creationIndex] : null;
                object value = array != null && index < array.Length ? column.getter(array, index) : null;
                if (value is Location location)
                    value = shell.GetAddressFromLocation(location, null, priority, column.format, addDistance, disposable);
                else if (column.byStatuses && value != null)
                {
                    // For example, with two on statuses, 2 gives onStatuses[1], 3 gives
                    // dynamicOnStatus and 0 gives the first off status. A status without a match
                    // leaves the cell null.
                    int number = Convert.ToInt32(value);
                    DevSwitchPrmStatusInfo status = number > 0
                        ? (column.onStatuses != null && number <= column.onStatuses.Length ? column.onStatuses[number - 1] : column.dynamicOnStatus)
                        : column.offStatuses?.FirstOrDefault();
                    value = status?.description;
                }
                // Non-string values become text when the data set types this column as string, so
                // the row's value matches the column's type.
                if (value != null && dataSet.PropertyDictionary.TryGetValue(column.key, out Type type) && type == typeof(string) && !(value is string))
                    value = value.ToString();
                row[column.key] = value;
            }
        }

        /// <summary>
        /// The information columns of a parameters table (vehicle, row, trip, stage and status), named as the enum's names.
        /// </summary>
        public enum PrmsInfoColumn
        {
            vehicle_Guid,
            vehicle_Group,
            vehicle_Name,
            vehicle_Number,
            vehicle_SerialNo,
            vehicle_Image,
            /// <summary>
            /// row_Type and stage_Description are keyed with nameof, the other members with
            /// ToString(). Both give the member's name, so renaming a member renames its key in
            /// every row.
            /// </summary>
            row_Type,
            row_Image,
            trip_Index,
            trip_Description,
            stage_Index,
            stage_Description,
            status_Index,
            status_Description,
            status_Image
        }
    }
}
