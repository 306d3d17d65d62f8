/*
 * Builds report rows for one vehicle from its computed device data arrays. AddClassicDataEntries2
 * appends typed records to a list the caller supplies: one record per trip or stage for trip data,
 * and one record per reading for tabular data. AddDataTableEntries instead fills a single shared
 * column-to-value dictionary, first with vehicle columns and then with per-row columns. It passes
 * that dictionary to addValuesToDataSet for each row it emits and hands detail rows to AddData and
 * AddTripData. Both methods first read the vehicle's name, group path, registry properties and
 * serial number through the IZennoDor instance, keyed by the guid in computeInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using GarraTix.Classes;
using GarraTix.ReportDynamicData;
using ZennoDor.Classes;
using ZennoDor.Properties;
using DryIoc;
using BrariNo;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Dispatcher of tables generated for reports from device data.
    /// </summary>
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        void IDeviceDataHandler.AddClassicDataEntries2(IZennoDor a, object fromListObj, DevPrmsType dataType, DataArrays arrays, StageArrays staArrays, int tripIndex)
        {
            // The formatter is resolved from the global container once per call and is captured by
            // FillTrip below.
            IDataViewerFormatters formatter = GlobalSettings.Container.Resolve<IDataViewerFormatters>();

            DevPrmsGroupInfo[] devPrmsGroupInfoArray = null;
            Array[] dataTable = null;

            // Only trip and tabular data are handled here. Any other type leaves both arrays null,
            // and the method returns without touching the list.
            switch (dataType)
            {
                case DevPrmsType.trip:
                    devPrmsGroupInfoArray = arrays.tripPrmsGroupInfoArray;
                    dataTable = arrays.trip;
                    break;

                case DevPrmsType.tabular:
                    devPrmsGroupInfoArray = arrays.tabularPrmsGroupInfoArray;
                    dataTable = arrays.tabular;
                    break;
            }

            if (devPrmsGroupInfoArray == null || dataTable == null)
                return;

            var groupPath = string.Empty;
            var vehicleName = string.Empty;

            // If no vehicle node is found, the name and group path stay empty instead of failing.
            var group = a.GetElementNodeInfo(ElementType.Vehicle, arrays.computeInfo.guid);
            if (group != null)
            {
                groupPath = group.GroupPath;
                vehicleName = group.Name;
            }

            var vehNumber = new RegistryProperty("");
            var alias = new RegistryProperty("");
            var telNum = new RegistryProperty("");
            // GetProps fills the three RegistryProperty objects in place. The "as string" casts
            // below turn a missing or non-string value into null.
            a.PropertiesRegistry.GetProps(ElementType.Vehicle, arrays.computeInfo.guid, false, new RegistryProperty[] { vehNumber, alias, telNum }, default);
            var num = vehNumber.value as string;
            var aliasNum = alias.value as string;
            var telephoneNumber = telNum.value as string;

            var serialNumber = a.GetSerialNumber(arrays.computeInfo.guid);
            // A vehicle without a serial number is reported as 0.
            int serNum = serialNumber ?? 0;

            // Called for tabular data. It emits one AGDataFields record per reading, and the
            // reading count is the length of the first column array in dataTable. Because typeID,
            // udt, crds and run are indexed by the same position, they must be at least that long.
            void FillTrip(List<AGDataFields> tableArray)
            {
                var exp = new ClassicTabularReadingInfo(arrays);

                var timeZone = arrays.computeInfo.initInfo.timeZoneInfo;
                // TDATETIME is the local time expressed as fractional days since this base. For
                // example, a local time of 06:00 two days after the base gives 2.25.
                var unixBase = new DateTime(1899, 12, 30);

                int dataArraysCount = dataTable[0].Length;

                int c = 0;
                while (c < dataArraysCount)
                {
                    var row = new AGDataFields();
                    row.MODEL = vehicleName;
                    
                    row.NUMBER = num;
                    
                    row.SERNUM = serNum;
                    
                    row.TYPE = arrays.typeID[c];
                    
                    // udt values are UTC. Converting them to the vehicle's configured zone first
                    // keeps DATETIME, TDATETIME and DT all in local time.
                    var udt = TimeZoneInfo.ConvertTimeFromUtc(arrays.udt[c], timeZone);
                    row.DATETIME = formatter.ToCustomString(udt, "u");
                    
                    row.TDATETIME = (udt - unixBase).TotalDays;
                    
                    row.DT = udt;

                    // Without coordinates, the position and distance columns keep their defaults.
                    // Because run is read only inside this block, it only needs to exist when crds
                    // does.
                    if (arrays.crds != null)
                    {
                        row.LONGITUDE = formatter.ToCustomString(arrays.crds[c].longitude, "fff.ffffff");
                        row.LATITUDE = formatter.ToCustomString(arrays.crds[c].latitude, "fff.ffffff");
                        
                        row.ALTITUDE = arrays.crds[c].altitude;
                        
                        row.DISTANCE = arrays.run[c];
                    }

                    // Flags are reset for every reading before setValues fills the row's remaining
                    // columns from position c.
                    exp.clearFlags();
                    exp.setValues(row, c);

                    tableArray.Add(row);

                    c++;
                }
            }

            // Called for trip data, and emits AGListFields records. The box object is disposed
            // when the function exits, including on the early returns.
            void FillStages(List<AGListFields> tableArray)
            {
                using var box = a.CreateAga2Obj(false);

                {
                    // Without stage arrays, each trip becomes one record numbered from 1.
                    // tripsInfo supplies each trip's start and end positions, so it must have at
                    // least dataTable[0].Length entries. The stage status passed is 0, and the
                    // trip number is also passed as the trip index.
                    if (staArrays == null)
                    {
                        var staExp = new DataArraySliceHelper(arrays, dataTable);

                        int stageIndex = 0;
                        int counterStages = 1;
                        int dataArraysCount = dataTable[0].Length;

                        while (stageIndex < dataArraysCount)
                        {
                            var recordStage = new AGListFields();
                            
                            recordStage.ID = counterStages;
                            
                            recordStage.MODEL = vehicleName;

                            recordStage.GROUP_NAME = groupPath;
                            
                            recordStage.NUMBER = num;

                            recordStage.ALIAS = aliasNum;

                            recordStage.TELNUM = telephoneNumber;

                            recordStage.SERNUM = serNum;

                            staExp.FillDataArraysDEntryFromDataArraysTrip(a, box, recordStage, stageIndex, 0, arrays.tripsInfo[stageIndex].startPos, arrays.tripsInfo[stageIndex].endPos, counterStages, null, default);

                            tableArray.Add(recordStage);

                            stageIndex++;
                            counterStages++;
                        }

                        return;
                    }

                    // When stage arrays exist but hold no stage data, no records are added at all;
                    // there is no fallback to per-trip records.
                    if (staArrays.stage == null)
                        return;

                    Array[] stagesArray = staArrays.stage;
                    var staItems = staArrays.stagesInfoArray;

                    var stagesExp = new DataArraySliceHelper(arrays, stagesArray);

                    int i1 = 0;
                    // stagesInfoArray is indexed by the same position, so it must have at least as
                    // many entries as the first stage column.
                    int ct = stagesArray[0].Length;
                    while (i1 < ct)
                    {
                        var stagesInfo = staItems[i1];

                        // A tripIndex of -1 keeps every stage; any other value keeps only the
                        // stages whose Status equals it. For example, with tripIndex 2 and
                        // statuses 1, 2, 2, records are added for positions 1 and 2, each using
                        // its own index value as the ID.
                        if (tripIndex == -1 || tripIndex == stagesInfo.Status)
                        {
                            var recordStage = new AGListFields();
                            recordStage.ID = stagesInfo.index;
                            recordStage.MODEL = vehicleName;
                            recordStage.NUMBER = num;
                            recordStage.ALIAS = aliasNum;
                            recordStage.TELNUM = telephoneNumber;
                            recordStage.SHIFT_ID = stagesInfo.Status;
                            recordStage.GROUP_NAME = groupPath;
                            recordStage.SERNUM = serNum;

                            stagesExp.FillDataArraysDEntryFromDataArraysTrip(a, box, recordStage, i1, stagesInfo.Status, stagesInfo.startPos, stagesInfo.endPos, staArrays.tripIndex, null, default);

                            tableArray.Add(recordStage);
                        }

                        i1++;
                    }
                }
            }

            // fromListObj must be the list type that matches dataType; a different list type
            // throws an InvalidCastException.
            if (dataType == DevPrmsType.trip)
                FillStages((List<AGListFields>)fromListObj);
            else if (dataType == DevPrmsType.tabular)
                FillTrip((List<AGDataFields>)fromListObj);
        }

        /// <summary>
        /// Handles trip, stage and tabular data; for any other type no rows are added. One row
        /// dictionary is reused for every row written, so each column keeps its last value until
        /// overwritten. This is why several columns are explicitly set to null or to the no-data
        /// text before rows are emitted.
        /// </summary>
        void IDeviceDataHandler.AddDataTableEntries(IZennoDor a, IDisposable scopedLifetime, ReportDataSet res, DevPrmsType type, string fmd, DataArrays arays, ExportTrackSettings exportTrackSettings, OnlineInfo onlineInfo, System.Threading.CancellationToken token)
        {
            DevPrmsGroupInfo[] prmgrpa = null;
            Array[] trip = null;
            System.Collections.Generic.SortedDictionary<string, DevSwitchPrmStatusInfo> som = null;

            switch (type)
            {
                case DevPrmsType.trip:
                    prmgrpa = arays.tripPrmsGroupInfoArray;
                    trip = arays.trip;
                    break;

                case DevPrmsType.stage:
                    prmgrpa = arays.finalPrmsGroupInfoArray;

                    // Stage data comes only from online info. Without it, trip stays null and a
                    // single no-data stage row is written. It follows that whenever trip is
                    // non-null in the stage case, onlineInfo is non-null too.
                    if (onlineInfo != null)
                    {
                        trip = onlineInfo.final;
                        som = onlineInfo.finalStatuses;
                    }

                    break;
                case DevPrmsType.tabular:
                    prmgrpa = arays.tabularPrmsGroupInfoArray;
                    trip = arays.tabular;
                    break;
            }

            // Trip descriptions are looked up in this two-dimensional array by trip position.
            string[,] sharers = arays.sharer;

            var groupPath = string.Empty;
            var vehiName = string.Empty;

            var group = a.GetElementNodeInfo(ElementType.Vehicle, arays.computeInfo.guid);
            if (group != null)
            {
                groupPath = group.GroupPath;
                vehiName = group.Name;
            }

            var vehNumber = new RegistryProperty("");
            a.PropertiesRegistry.GetProps(ElementType.Vehicle, arays.computeInfo.guid, false, new RegistryProperty[] { vehNumber }, default);
            var num = vehNumber.value as string;

            var serialNumber = a.GetSerialNumber(arays.computeInfo.guid);
            int serNum = serialNumber ?? 0;

            var rowListAll = new List<ColumnInfo>();

            // Each group entry is either a single parameter or a group whose member parameters are
            // added one by one. rowListAll collects the column descriptions later passed to
            // AddAddressDataRow and AddData. som holds switch statuses only for stage data that
            // has online info; otherwise it is null.
            if (prmgrpa != null)
            {
                foreach (DevPrmsGroupInfo itemA in prmgrpa)
                {
                    if (itemA is DevPrmInfo prmInfo)
                        AddStatusesList(prmInfo, res, rowListAll, arays, som);
                    else
                    {
                        var arrayJ = itemA.devPrmInfoArray;
                        foreach (DevPrmInfo itemJ in arrayJ)
                            AddStatusesList(itemJ, res, rowListAll, arays, som);
                    }
                }
            }

            var row = new Dictionary<string, object>();

            {
                row[DeviceDataHandler.PrmsInfoColumn.vehicle_Name.ToString()] = vehiName;
                
                row[DeviceDataHandler.PrmsInfoColumn.vehicle_Guid.ToString()] = arays.computeInfo.guid;
                
                row[DeviceDataHandler.PrmsInfoColumn.vehicle_Number.ToString()] = num;

                row[DeviceDataHandler.PrmsInfoColumn.vehicle_Group.ToString()] = groupPath;
                
                row[DeviceDataHandler.PrmsInfoColumn.vehicle_SerialNo.ToString()] = serNum;

                // An explicit image takes precedence; otherwise an icon is built from the image
                // name and hue.
                if (arays.image != null)
                    row[DeviceDataHandler.PrmsInfoColumn.vehicle_Image.ToString()] = arays.image;
                else
                    row[DeviceDataHandler.PrmsInfoColumn.vehicle_Image.ToString()] = DeviceImageResources.GetDeviceIcon(arays.imageName, arays.imageHue);
            }

            // Map images are produced only when settings exist and request maps; null settings
            // means no maps.
            bool isMapExport = exportTrackSettings?.NeedMaps == true;

            switch (type)
            {
                case DevPrmsType.trip:
                    {
                        const string RowType = "trip";

                        if (trip != null)
                        {
                            // i runs over tripsInfo, while tripCounter is the 1-based trip number
                            // written to the row.
                            for (int i = 0, tticount = arays.tripsInfo.Length, tripCounter = 1; i < tticount; i++, tripCounter++)
                            {
                                row[DeviceDataHandler.PrmsInfoColumn.trip_Index.ToString()] = tripCounter;

                                row[DeviceDataHandler.PrmsInfoColumn.trip_Description.ToString()] = GetTripDescr(sharers, i);

                                // fmd filters which row types are written: null writes every type,
                                // and any other value writes only rows whose type matches it.
                                // AddData is still called for every trip and also receives fmd.
                                if (fmd == null || fmd == RowType)
                                {
                                    row[DeviceDataHandler.PrmsInfoColumn.row_Type.ToString()] = RowType;

                                    if (isMapExport)
                                    {
                                        row[DeviceDataHandler.PrmsInfoColumn.row_Image.ToString()] = GetMapFrame(arays.tripsInfo[i].rangeInfo, null, exportTrackSettings);
                                    }

                                    // These columns are reset for each trip row because the
                                    // dictionary is shared with AddData and may still hold values
                                    // from the previous trip.
                                    row[DeviceDataHandler.PrmsInfoColumn.status_Index.ToString()] = null;
                                    row[DeviceDataHandler.PrmsInfoColumn.status_Description.ToString()] = null;
                                    row[DeviceDataHandler.PrmsInfoColumn.status_Image.ToString()] = null;

                                    row[DeviceDataHandler.PrmsInfoColumn.stage_Index.ToString()] = null;
                                    row[DeviceDataHandler.PrmsInfoColumn.stage_Description.ToString()] = str_Trips;

                                    AddAddressDataRow(a, arays.computeInfo.addrDisplayPriority, arays.computeInfo.addDistanceToAddress, scopedLifetime, rowListAll, trip, row, i, res);

                                    addValuesToDataSet(res, row);

                                    // Cancellation is checked after each trip summary row, and it
                                    // ends the method before that trip's detail rows are added.
                                    if (token.IsCancellationRequested)
                                        return;
                                }

                                AddData(a, scopedLifetime, fmd, arays.tripsInfo[i], rowListAll, res, arays, row, exportTrackSettings, token);
                            }
                        }
                        else
                        {
                            // With no trip data, the no-data text is set before the fmd check. It
                            // therefore stays in the row passed to AddData together with an empty
                            // trip info.
                            row[DeviceDataHandler.PrmsInfoColumn.status_Description.ToString()] = str_NoData;

                            if (fmd == null || fmd == RowType)
                            {
                                row[DeviceDataHandler.PrmsInfoColumn.row_Type.ToString()] = RowType;

                                row[DeviceDataHandler.PrmsInfoColumn.stage_Description.ToString()] = str_Trips;

                                addValuesToDataSet(res, row);
                            }

                            AddData(a, scopedLifetime, fmd, new GarraTix.SharedTripInfo(), rowListAll, res, arays, row, exportTrackSettings, token);
                        }

                        break;
                    }

                case DevPrmsType.stage:
                    {
                        const string RowType = "stage";

                        row[DeviceDataHandler.PrmsInfoColumn.row_Type.ToString()] = RowType;

                        if (trip == null)
                        {
                            row[DeviceDataHandler.PrmsInfoColumn.status_Description.ToString()] = str_NoData;
                            addValuesToDataSet(res, row);
                            break;
                        }

                        {
                            // One row is written per entry in the first column of the online final
                            // data. On each pass, the map frame is built again from the same
                            // online trip info and coordinates.
                            int arrayCount = 0, datCt = trip[0].Length;

                            while (arrayCount < datCt)
                            {
                                if (isMapExport)
                                {
                                    row[DeviceDataHandler.PrmsInfoColumn.row_Image.ToString()] = GetMapFrame(onlineInfo.finalFields.OnlineTripInfo, null, exportTrackSettings, onlineInfo.finalFields.Coords.latitude, onlineInfo.finalFields.Coords.longitude);
                                }

                                AddAddressDataRow(a, arays.computeInfo.addrDisplayPriority, arays.computeInfo.addDistanceToAddress, scopedLifetime, rowListAll, trip, row, arrayCount, res);

                                addValuesToDataSet(res, row);

                                // Cancellation stops the loop only after the current row has been
                                // added.
                                if (token.IsCancellationRequested)
                                    break;

                                arrayCount++;
                            }

                            return;
                        }
                    }

                case DevPrmsType.tabular:
                    {
                        const string RowType = "datarray";

                        row[DeviceDataHandler.PrmsInfoColumn.row_Type.ToString()] = RowType;

                        if (trip != null)
                        {
                            // Tabular rows are written by AddTripData only when both the data and
                            // the trip ranges exist. Its counter starts at 1 and is advanced by
                            // reference. In every other case, a single no-data row is written
                            // below.
                            if (arays.tripRanges != null)
                            {
                                int iterT = 1;
                                AddTripData(a, scopedLifetime, arays.tripRanges, rowListAll, res, row, arays, token, ref iterT);
                                return;
                            }
                        }

                        row[DeviceDataHandler.PrmsInfoColumn.stage_Description.ToString()] = str_NoData;
                        addValuesToDataSet(res, row);

                        break;
                    }
            }
        }

        /// <summary>
        /// Gets frame of map.
        /// </summary>
        /// <param name="tripInfo">Start and end area pelrimex of trip.</param>
        /// <param name="exportTrackSettings">Settings for generating the map picture of track.</param>
        /// <returns>Picture of map.</returns>
        public virtual Bitmap GetMapFrame(GarraTix.TripInfo tripInfo, GarraTix.TrackStatusesInfo[] trackStatusesInfos, ExportTrackSettings exportTrackSettings, double? cLat = null, double? cLng = null)
        {
            // This implementation ignores all its arguments and returns a new 1×1 bitmap. Because
            // the method is virtual, a derived class can supply a real map frame.
            return new Bitmap(1,1);
        }
    }
}
