/*
 * Builds the rows of a classic list report from one vehicle model's computed data arrays and
 * appends them to a list supplied by the caller; the row type depends on the kind of parameters
 * requested. The single method first picks the group info and value arrays for trip, final or
 * tabular data. It then reads the model's group path, name, serial number and three registry
 * properties that every row repeats, and branches on the kind again. Trip data yields one row per
 * trip, or one row per stage of a status that the filter chooses. Final data yields a single row
 * with the last known position, times and address, and tabular data yields one row per record
 * whose updated value groups match the filter's selection. ReportFormatters supplies the time
 * format string the rows use.
 */
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using DryIoc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Loader;
using System.Threading;
using System.Xml.XPath;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {


        /// <summary>
        /// Fills dataList for one model; the list must be a List&lt;AGListFields&gt; for Trip, a
        /// List&lt;CarListDatasetFields&gt; for Final and a List&lt;AGDataFields&gt; for Tabular,
        /// because each branch casts it to that type and a different list throws
        /// InvalidCastException at the first add. Rows are appended, never cleared, so several
        /// models can share one list. When cancelToken is signalled the method returns after the
        /// row just added, leaving the rows already appended in the list. filter selects which trip
        /// or tabular rows are produced, and maps controls whether map images are rendered for
        /// export.
        /// </summary>
        void IDeviceDataHandler.AddClassicDataEntries(IZennoDor hostEnv, IDisposable hostDBDataEnv, object dataList, DevPrmsType infoType, string filter, DataArrays daJM, ExportTrackSettings maps, OnlineInfo OnlineInfo, CancellationToken cancelToken)
        {
            RegistryProperty IDNumRP, aliasRP, telNumRP;
            string number, alias, telNum;
            int serialNumber;
            // Nullable because the host may have no serial number for the model; the plain int
            // below gets 0 in that case.
            int? modelSerialNumber;

            // Resolves the formatter from the container bound to its current scope; the Final and
            // Tabular branches use it to turn times and coordinates into the strings stored in the
            // rows.
            var formatter = (DryIoc.Resolver.Resolve<IDataViewerFormatters>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)));


            // These three stay null for any kind not handled by the switch below, and then the
            // check after the switch returns before any host lookups are made.
            DevPrmsGroupInfo[] devPrmsGroupInfoArray = null;
            Array[] dpValArray = null;
            FinalFields finalFields = null;

            // Trip and Tabular take their values from daJM, but Final takes them from OnlineInfo;
            // with a null OnlineInfo the Final value array and finalFields stay null while its
            // group info array is still set, so the Final branch later adds a row built from
            // default values.
            switch (infoType)
            {
                case DevPrmsType.Trip:
                    devPrmsGroupInfoArray = daJM.tripPrmsGroupInfoArray;
                    dpValArray = daJM.trip;
                    break;
                case DevPrmsType.Final:
                    devPrmsGroupInfoArray = daJM.finalPrmsGroupInfoArray;
                    if (OnlineInfo != null)
                    {
                        dpValArray = OnlineInfo.final;
                        finalFields = OnlineInfo.finalFields;
                        var statuses = OnlineInfo.finalStatuses;
                    }
                    break;
                case DevPrmsType.Tabular:
                    devPrmsGroupInfoArray = daJM.tabularPrmsGroupInfoArray;
                    dpValArray = daJM.tabular;
                    break;
            }

            // Only the group info array is tested here; the value array may still be null, and the
            // Trip and Tabular branches test it again themselves.
            if (devPrmsGroupInfoArray == null) //probably was cancelled
                return;


            var sharer = daJM.sharer;

            // A direct cast, so a prmsInfo of any other type throws InvalidCastException here
            // rather than producing an empty list.
            var devPInExpData = (DevPrmInfoExpData)daJM.computeInfo.prmsInfo;

            var groupPath = string.Empty;
            var modelName = string.Empty;

            // When the host has no node for this model, groupPath and modelName keep their empty
            // strings and the rows are still produced.
            var modelNodeInfo = hostEnv.GetElementNodeInfo(ElementType.CarModel, daJM.computeInfo.guid);

            // Map frames are rendered only when a maps object is given and asks for maps; in every
            // other case the image fields of the rows stay null.
            var forXLSExport = maps != null && maps.NeedMaps;
            if (modelNodeInfo != null)
            {
                groupPath = modelNodeInfo.GroupPath;
                modelName = modelNodeInfo.Name;
            }

            // The three property objects are handed to GetProps below, which fills their value in
            // place; the values are read only after that call.
            IDNumRP = new RegistryProperty("habrugzji-kixxm");
            aliasRP = new RegistryProperty(ServerProtocol.RegPropNames.abl);
            telNumRP = new RegistryProperty(ServerProtocol.RegPropNames.tel);

            // One call reads all three properties of the model, as of the current local time.
            hostEnv.PropertiesRegistry.GetProps(ElementType.CarModel, daJM.computeInfo.guid, false, new[] { IDNumRP, aliasRP, telNumRP }, DateTime.Now);

            // The as casts give null when a property has no value or holds something other than a
            // string, so these row fields can be null.
            number = IDNumRP.value as string;
            alias = aliasRP.value as string;
            telNum = telNumRP.value as string;


            modelSerialNumber = hostEnv.GetSerialNumber(daJM.computeInfo.guid);
            serialNumber = modelSerialNumber ?? 0;
            
            switch (infoType)
            {
                case DevPrmsType.Trip:

                    if (dpValArray == null)
                        break;

                    // These two filter values select the per-trip listing: one row for every trip,
                    // with no status filtering and with time spans formatted in days.
                    if (filter == "ibeii.oabi.Oned" || filter == "ibeii.oabi.Ton")
                    {
                        // The helper is built over the whole trip value array; each call below
                        // reads only the slice between a trip's start and end positions.
                        var DASThelper = new DataArraySliceHelper(daJM, dpValArray);

                        // The trip count is the length of the first value array, and
                        // daJM.tripsInfo must have at least that many entries because it is
                        // indexed by the same i. The row ID runs from 1 while i runs from 0; for
                        // three trips, i takes 0, 1, 2 and the IDs are 1, 2, 3. First throws if
                        // dpValArray has no arrays.
                        for (int i = 0, tripID = 1, tripsNumber = dpValArray.First().Length; i < tripsNumber; i++, tripID++)
                        {
                            var dataEntry = new AGListFields();
                            dataEntry.SERNUM = serialNumber;
                            dataEntry.GROUP_NAME = groupPath;
                            dataEntry.MODEL = modelName;
                            dataEntry.NUMBER = number;
                            dataEntry.ALIAS = alias;
                            dataEntry.TELNUM = telNum;
                            dataEntry.ID = tripID;

                            var tripInfo = daJM.tripsInfo[i];

                            Image mapImageForEntry = null;

                            if (forXLSExport)
                            {
                                // No status list is passed, so the frame covers only the trip's
                                // range.
                                mapImageForEntry = GetMapFrame(tripInfo.rangeInfo, null, maps);
                            }

                            // Status 0 is passed because a whole trip has no stage status; the
                            // helper fills the remaining fields from the trip's start and end
                            // positions and attaches the map image.
                            DASThelper.FillDataArraysDEntryFromDataArraysTrip(hostEnv, hostDBDataEnv, dataEntry, i, 0, tripInfo.startPos, tripInfo.endPos, tripID, mapImageForEntry, TimeSpanFormatType.Days);

                            ((List<AGListFields>)dataList).Add(dataEntry);

                            // Tested after the add, so a cancelled run still keeps the row for the
                            // trip it was on.
                            if (cancelToken.IsCancellationRequested)
                                return;
                        }
                    }
                    else
                    {
                        // For any other filter, rows are stage rows of one status set. The filter
                        // either names the status set directly through statusAlias, or names a
                        // parameter through parameterAlias whose name is then used as the status
                        // alias. statusShouldBe keeps only stages whose status is in the set and
                        // statusShouldSkip drops stages whose status is in the set; either may be
                        // null, meaning no restriction. formatType sets how time spans in the rows
                        // are written.
                        string statusAlias = null;
                        string parameterAlias = null;
                        HashSet<int> statusShouldBe = null;
                        HashSet<int> statusShouldSkip = null;
                        var formatType = TimeSpanFormatType.Days;

                        if (filter != null)
                        {
                            // Dispatches on the filter's length and then on one of its characters
                            // before comparing the whole string; the aliases and sets change only
                            // when the filter equals a literal compared inside its length and
                            // character case, and any other filter leaves every setting null, so
                            // the branch then adds no rows.
                            switch (filter.Length)
                            {
                                case 14:
                                    switch (filter[3])
                                    {
                                        case 'c':
                                            if (filter == "ibeii.oabi.clvdmvk")
                                            {
                                                parameterAlias = "#`(oV?9X$4EknD7$RLBP|g#uLS4IU[StT<?qz\"-dlv";
                                                // Stages with status 0 are left out of this listing.
                                                statusShouldSkip = new HashSet<int> { 0 };
                                            }
                                            break;
                                        case 's':
                                            if (filter == "ibeii.oabi.ssaoxob")
                                            {
                                                statusAlias = "1ub5tV2b6Alvd^3R&Fw0EoK2tx4Ctpg(,oA3mQ<M6`gi!j9IClfkfv";
                                                formatType = TimeSpanFormatType.Minutes;
                                            }
                                            break;
                                    }
                                    break;
                                case 13:
                                    switch (filter[3])
                                    {
                                        case 'c':
                                            if (filter == "ibeii.oabi.fppnvmm")
                                            {
                                                parameterAlias = "#`(oV?9X$4EknD7$RLBP|g#uLS4IU[StT<?qz\"-dlv";
                                                // Only stages with status 0 are listed.
                                                statusShouldBe = new HashSet<int> { 0 };
                                            }
                                            break;
                                        case 'p':
                                            if (filter == "ibeii.oabi.pkkoslk")
                                            {
                                                statusAlias = "";
                                                formatType = TimeSpanFormatType.Seconds;
                                            }
                                            break;
                                        case 'o':
                                            if (filter == "ibeii.oabi.owqotsz")
                                            {
                                                statusAlias = "";
                                            }
                                            break;
                                    }
                                    break;
                                case 10:

                                    switch (filter[9])
                                    {
                                        case '1':
                                            if (filter == "ibeii.oabi.fppswqJ1")
                                            {
                                                parameterAlias = "";
                                                // Only stages with status 1 are listed; the next
                                                // seven filters apply the same restriction with
                                                // other parameter aliases.
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '2':
                                            if (filter == "ibeii.oabi.fps8oq3J2")
                                            {
                                                parameterAlias = "";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '3':
                                            if (filter == "ibeii.oabi.fps2nc3J3")
                                            {
                                                parameterAlias = "!6mRf[]6o%%GA#tpMX:H*yq=29h*bqx<=%RCcT[*CLQm@Febnejas58XzxvykJ";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '4':
                                            if (filter == "ibeii.oabi.fpscn9K4")
                                            {
                                                parameterAlias = "`O(U=acW#rod3*@LvC%+Vqqk9b^;>{d<6#(ulgx>Nq";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '5':
                                            if (filter == "ibeii.oabi.fppvoy5K5")
                                            {
                                                parameterAlias = "#ZWo8(Q_?K$(&?uzd>.`fT5:{RnxxoK!@EYnldu!e";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '6':
                                            if (filter == "ibeii.oabi.fpsojp8K6")
                                            {
                                                parameterAlias = "$Ssn4Tu>7Q3kF7Q)H7bT'O!S9S5LrerzwldsqdvlsK";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '7':
                                            if (filter == "ibeii.oabi.fpswkd5K7")
                                            {
                                                parameterAlias = "!aVnY5RaWaQltS@];'0##OK|oQF<~!Y&<@&%L`rtit~";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case '8':
                                            if (filter == "ibeii.oabi.fppsci8K8")
                                            {
                                                parameterAlias = "`[n[1/VWs%GF`&dZqh>[*OuJtx`,@BO/tDO$<vkyri";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            break;
                                        case 'l':
                                            if (filter == "ibeii.oabi.csalwQl")
                                            {
                                                parameterAlias = "#`(oV?9X$4EknD7$RLBP|g#uLS4IU[StT<?qz\"-dlv";
                                            }
                                            break;
                                        case 's':
                                            if (filter == "ibeii.oabi.csalsQQ6Ds")
                                            {
                                                statusAlias = "#`(oV?9X$4EkYw$,HwQ'*fcv";
                                                // Status 0 stages are dropped, and time spans are
                                                // written in minutes.
                                                statusShouldSkip = new HashSet<int> { 0 };
                                                formatType = TimeSpanFormatType.Minutes;
                                            }
                                            break;

                                    }
                                    break;
                                case 12:
                                    switch (filter[3])
                                    {
                                        case 'p':
                                            if (filter == "ibeii.oabi.fppkooF12E")
                                            {
                                                statusAlias = "#aD@76oJ;6St)#ajSRdR*5%*OWkVTppowkolnesxrvo";
                                                // Unlike the filters near it, this one names the
                                                // status set directly and keeps only status 0
                                                // stages.
                                                statusShouldBe = new HashSet<int> { 0 };
                                            }
                                            break;
                                        case 'z':
                                            if (filter == "ibeii.oabi.fpzszuJ12E")
                                            {
                                                parameterAlias = "#`)mv7&*3bJcn(P`basw*+}x311V]U\"?$YUj_h[n^so";
                                                // No status restriction is set here; only the
                                                // time-span format changes, to hours.
                                                formatType = TimeSpanFormatType.Hours;
                                            }
                                            break;
                                    }
                                    break;
                                case 9:
                                    switch (filter[3])
                                    {
                                        case 'b':
                                            if (filter == "ibeii.oabi.wfwbndq")
                                            {
                                                statusAlias = "";
                                                statusShouldBe = new HashSet<int> { 0 };
                                            }
                                            break;
                                        case 'p':
                                            if (filter == "ibeii.oabi.wfwpndq")
                                            {
                                                statusAlias = "";
                                                statusShouldSkip = new HashSet<int> { 0 };
                                                formatType = TimeSpanFormatType.Seconds;
                                            }
                                            break;
                                    }
                                    break;
                                case 8:

                                    switch (filter[7])
                                    {
                                        case '1':
                                            if (filter == "ibeii.oabi.sq.buR1")
                                            {
                                                parameterAlias = "";
                                            }
                                            break;
                                        case '2':
                                            if (filter == "ibeii.oabi.sq.beq2")
                                            {
                                                parameterAlias = "";
                                            }
                                            break;
                                        case '3':
                                            if (filter == "ibeii.oabi.sq.bot3")
                                            {
                                                parameterAlias = "";
                                            }
                                            break;
                                        case '4':
                                            if (filter == "ibeii.oabi.sq.fot4")
                                            {
                                                parameterAlias = "`%iKEK%M:1Z+GQZ%;3Z->]HEECO$3t5q16YH-u_[q";
                                            }
                                            break;
                                        case 's':
                                            if (filter == "ibeii.oabi.s.bms1s")
                                            {
                                                statusAlias = "#`(oV?9X$Mr/F0F5yVdgCa";
                                                statusShouldBe = new HashSet<int> { 1 };
                                            }
                                            else if (filter == "")
                                            {
                                                statusAlias = "#`(oV?9X$Mr/F0F5yVdgCa";
                                                statusShouldBe = new HashSet<int> { 2 };
                                            }
                                            break;
                                    }
                                    break;
                                case 16:
                                    if (filter == "ibeii.oabi.sq.M`p.ISq")
                                    {
                                        parameterAlias = "#`(oV?9X$4l+/yf5mMqm{lDZ]FSIwuevlnwtlshu";
                                        // Status 0 stages are dropped and durations are written in
                                        // hours.
                                        statusShouldSkip = new HashSet<int> { 0 };
                                        formatType = TimeSpanFormatType.Hours;
                                    }
                                    break;
                                case 15:
                                    if (filter == "ibeii.oabi.sq.M`p.Qq")
                                    {
                                        parameterAlias = "#`(oV?9X$4+9}hP@c<cplt";
                                        statusShouldBe = new HashSet<int> { 0 };
                                        formatType = TimeSpanFormatType.Hours;
                                    }
                                    break;
                                case 18:
                                    if (filter == "ibeii.oabi.g{vvu{ph_co_^x{~")
                                    {
                                        statusAlias = "#`*&-fQeu\"993\\SU9kZ#7lCNAJY^/xKYi_*3$6";
                                        // Both status 1 and status 2 stages are kept; any other
                                        // status is skipped.
                                        statusShouldBe = new HashSet<int> { 1, 2 };
                                    }
                                    break;
                            }

                        }

                        // A status alias from the switch is used as it is. Otherwise the parameter
                        // alias is looked up across the three tabular parameter lists and the
                        // found parameter's name becomes the status alias; when no alias was set,
                        // or no parameter carries it, the branch ends with no rows.
                        if (statusAlias == null)
                        {
                            if (parameterAlias == null)
                                break;

                            int foundParamIndex = -1;
                            var foundParamValFSI = findParameterAndCreationIndexByAlias(devPInExpData.tabularCrdIndParameters, devPInExpData.tabularCrdDepParameters, devPInExpData.tabularTskDepParameters, parameterAlias, ref foundParamIndex);
                            if (foundParamValFSI != null)
                            {
                                statusAlias = foundParamValFSI.name;
                            }

                            if (statusAlias == null)
                                break;
                        }

                        // The ID counts every trip in tripsInfo, including trips with no stages of
                        // this status, so it always equals the trip's 1-based position; if only
                        // the second trip has stages, its rows carry trip ID 2.
                        int tripID = 0;
                        foreach (var trip in daJM.tripsInfo)
                        {
                            tripID++;
                            StageArrays foundStateArray = null;
                            // rangeStages may be null and the alias may be missing; in both cases
                            // foundStateArray stays null and the trip adds no rows.
                            trip.rangeStages?.TryGetValue(statusAlias, out foundStateArray);
                            var statesArray = foundStateArray?.stage;

                            if (statesArray != null)
                            {
                                TrackStatusesInfo tsInfo = null;
                                if (trip.rangeInfo != null)
                                {
                                    // The status points are looked up under the same alias as the
                                    // stages, from the trip's range info.
                                    trip.rangeInfo.trackStatuses.TryGetValue(statusAlias, out tsInfo);

                                }

                                // Wrapped in a one-element array because the map frame takes a
                                // list of status sets.
                                var tempTS = new TrackStatusesInfo[] { tsInfo };

                                // One read cursor per status slot: every listed stage that uses a
                                // slot takes the next point from it, so points are consumed in the
                                // order the stages come.
                                var statusPointsReadIndicators = new int[tsInfo.trackStatuses.Length];


                                // Stage descriptions run in parallel with the value columns: entry
                                // i describes column position i.
                                var stagesInfoArray = foundStateArray.stagesInfoArray;

                                var DASThelper = new DataArraySliceHelper(daJM, statesArray);

                                // The stage count is the length of the first value array; the
                                // helper is built over this stage array instead of the trip array,
                                // so position i refers to stage i.
                                for (int i = 0, tripdEntryID = 1, statesNumber = statesArray.First().Length; i < statesNumber; i++, tripdEntryID++)
                                {
                                    var state = stagesInfoArray[i];

                                    // The skip set is applied first and then the keep set; a stage
                                    // is listed only when it passes both, and a null set lets
                                    // every status through.
                                    if(statusShouldSkip!=null)
                                    {
                                        if (statusShouldSkip.Contains(state.Status))
                                        {
                                            continue;
                                        }
                                    }

                                    if (statusShouldBe != null)
                                    {
                                        if (!statusShouldBe.Contains(state.Status))
                                        {
                                            continue;
                                        }
                                    }

                                    var dataEntry = new AGListFields();
                                    dataEntry.SERNUM = serialNumber;
                                    dataEntry.GROUP_NAME = groupPath;
                                    dataEntry.MODEL = modelName;
                                    dataEntry.NUMBER = number;
                                    dataEntry.ALIAS = alias;
                                    dataEntry.TELNUM = telNum;
                                    // The row ID is the stage's own index, not its position among
                                    // the listed rows.
                                    dataEntry.ID = state.index;
                                    // Status 0 stages get SHIFT_ID 1 and all other statuses get 0.
                                    dataEntry.SHIFT_ID = state.Status==0 ? 1 : 0;

                                    // Status s reads status slot s − 1, and status 0 wraps to the
                                    // last slot. With three slots, status 1 reads slot 0, status 3
                                    // reads slot 2 and status 0 reads slot 2.
                                    var indexOf = state.Status - 1;
                                    if (indexOf < 0)
                                    {
                                        indexOf = tsInfo.trackStatuses.Length-1;
                                    }

                                    Image mapImageForEntry = null;

                                    // The slot's cursor advances only when the slot has a point
                                    // list; the point's coordinates then center the exported map
                                    // on this stage.
                                    if (tsInfo.trackStatuses[indexOf].statuses != null)
                                    {
                                        var status = tsInfo.trackStatuses[indexOf].statuses[statusPointsReadIndicators[indexOf]++];

                                        if (forXLSExport)
                                        {
                                            mapImageForEntry = GetMapFrame(trip.rangeInfo, tempTS, maps, status.coordinates.latitude, status.coordinates.longitude);
                                        }
                                    }

                                    // The stage status, its own start and end positions, the ID of
                                    // its trip and the time format chosen from the filter decide
                                    // what the helper writes into the row.
                                    DASThelper.FillDataArraysDEntryFromDataArraysTrip(hostEnv, hostDBDataEnv, dataEntry, i, state.Status, state.startPos, state.endPos, tripID, mapImageForEntry, formatType);

                                    ((List<AGListFields>)dataList).Add(dataEntry);

                                    if (cancelToken.IsCancellationRequested)
                                        return;
                                }
                            }
                        }
                    }

                    break;
                case DevPrmsType.Final:

                    // When finalFields is null the row keeps these initial values, and parking is
                    // never changed, so it is always written as an empty string.
                    double lat = -777, lon = -777, course = -1, speed = 0;
                    string parking = string.Empty, sTime = string.Empty, eTime = string.Empty, uTime = string.Empty;
                    TimeSpan parkingTS = TimeSpan.Zero;

                    DateTime sTimeD = DateTime.MinValue, uTimeD = DateTime.MinValue;
                    Image image = null;


                    if (finalFields != null)
                    {
                        lat = finalFields.Coords.latitude;
                        lon = finalFields.Coords.longitude;

                        // Only for export: the frame shows the online trip centered on the last
                        // coordinates.
                        if (forXLSExport)
                            image = GetMapFrame(finalFields.OnlineTripInfo, null, maps, finalFields.Coords.latitude, finalFields.Coords.longitude);

                        speed = finalFields.Speed;
                        course = finalFields.Course;
                        parkingTS = finalFields.ParkTime;

                        // eTime holds the parking duration as text, sTime the last data time and
                        // uTime the last coordinate time, both in the universal sortable pattern.
                        eTime = formatter.ToCustomString(finalFields.ParkTime);

                        sTimeD = finalFields.LastDT;
                        sTime = formatter.ToCustomString(finalFields.LastDT, ReportFormatters.UniTimeForReportFormatPattern);

                        uTimeD = finalFields.LastCrdDT;
                        uTime = formatter.ToCustomString(finalFields.LastCrdDT, ReportFormatters.UniTimeForReportFormatPattern);
                    }

                    // Sums how many parameters in the three tabular lists are marked for use in
                    // final data; the total is passed to the lookup below with the value array.
                    int numberOfDevPInUEAForFinal = getParamsNumber(devPInExpData.tabularCrdIndParameters, ParametersAddFilter.UsingInFinal) + getParamsNumber(devPInExpData.tabularCrdDepParameters, ParametersAddFilter.UsingInFinal) + getParamsNumber(devPInExpData.tabularTskDepParameters, ParametersAddFilter.UsingInFinal);

                    // A null result means the final values hold no such parameter, and the address
                    // then stays an empty string.
                    var recvp = getFinalParameter(daJM, dpValArray, "ly.ajbrjk", ReturnType.DGVGA, numberOfDevPInUEAForFinal);

                     var addr = string.Empty;

                    if(recvp!=null)
                    {
                        // Only the first location of the parameter's values is turned into an
                        // address, using the model's display priority, the parameter's own format
                        // and whether a distance should be appended.
                        addr = hostEnv.GetAddressFromLocation(((Location[])recvp.arr)[0], daJM.computeInfo.initInfo.gfArray, daJM.computeInfo.addrDisplayPriority, recvp.parameter.format, daJM.computeInfo.addDistanceToAddress, hostDBDataEnv);
                    }

                    // The parking time is stored twice, as text and as a DateTime measured from
                    // DateTime.MinValue; a parking of 2 h 30 min becomes 02:30 on the first day of
                    // year 1.
                    var dataEntry0 = new CarListDatasetFields(groupPath, serialNumber, modelName, number, telNum, parking, addr, lat, lon, course, speed, eTime, sTime, uTime, DateTime.MinValue.Add(parkingTS), sTimeD, uTimeD, image);

                    ((List<CarListDatasetFields>)dataList).Add(dataEntry0);
                    // Final data always adds exactly one row and does not check cancellation.
                    break;
                case DevPrmsType.Tabular:

                    if (dpValArray == null)
                        break;

                    // The filter selects which value groups count: DTisValid pairs with speed
                    // updates, and each array marks the indexes of one group (eight sensors,
                    // counters, rotations and temperatures; four consumptions and fuel levels)
                    // whose update makes a record a row. With every flag false no record matches,
                    // so a null or unmatched filter adds no rows.
                    var DTisValid = false;
                    var nmr0ind = new bool[8];
                    var nmr1ind = new bool[8];
                    var nmr2ind = new bool[8];
                    var heightMarks = new bool[4];
                    var speedMarks = new bool[4];
                    var tcoMarks = new bool[8];

                    // Reads each record's values into a row and keeps flags showing which value
                    // groups changed at that record.
                    var FATHelper = new ClassicTabularReadingInfo(daJM);

                    if (filter != null)
                    {
                        // The same length-then-character dispatch as in the trip branch; a flag is
                        // set only when the filter equals one of the literals compared inside its
                        // case.
                        switch (filter.Length)
                        {
                            case 14:
                                switch (filter[13])
                                {
                                    case '1':
                                        if (filter == "so.a0~{buud+am{s-~olu")
                                        {
                                            // Selects fuel level index 0 alone; the next three
                                            // filters select indexes 1 to 3.
                                            speedMarks[0] = true;
                                        }

                                        break;
                                    case '2':
                                        if (filter == "so.a0~{buud)~m4-~olu")
                                        {
                                            speedMarks[1] = true;
                                        }

                                        break;
                                    case '3':
                                        if (filter == "so.a0~{buud&~m3-~olu")
                                        {
                                            speedMarks[2] = true;
                                        }

                                        break;
                                    case '4':
                                        if (filter == "so.a0~{buud%~m2-~olu")
                                        {
                                            speedMarks[3] = true;
                                        }

                                        break;
                                    case 's':
                                        if (filter == "so.a0~{buud!~l1~olu")
                                        {
                                            DTisValid = true;
                                        }

                                        break;

                                }

                                break;
                            case 13:
                                switch (filter[12])
                                {
                                    case '1':
                                        if (filter == "so.a0~{buud&~l1")
                                        {
                                            // Selects consumption index 0 alone; the next three
                                            // filters select indexes 1 to 3.
                                            heightMarks[0] = true;
                                        }

                                        break;
                                    case '2':
                                        if (filter == "so.a0~{buud&~l2")
                                        {
                                            heightMarks[1] = true;
                                        }

                                        break;
                                    case '3':
                                        if (filter == "so.a0~{buud&~l3")
                                        {
                                            heightMarks[2] = true;
                                        }

                                        break;
                                    case '4':
                                        if (filter == "so.a0~{buud&~l4")
                                        {
                                            heightMarks[3] = true;
                                        }

                                        break;

                                }

                                break;

                            case 18:
                                switch (filter[16])
                                {
                                    case '1':
                                        if (filter == "so.a0~{buud'~l1~^_`[fd")
                                        {
                                            // Selects counters 0 and 1 as a pair; the next three
                                            // filters select the pairs 2–3, 4–5 and 6–7.
                                            for (int k = 0; k < 2; k++)
                                                nmr1ind[k] = true;
                                        }

                                        break;
                                    case '3':
                                        if (filter == "so.a0~{buud'~l3~^_`[fd")
                                        {
                                            for (int k = 2; k < 4; k++)
                                                nmr1ind[k] = true;
                                        }

                                        break;
                                    case '5':
                                        if (filter == "so.a0~{buud'~l5~^_`[fd")
                                        {
                                            for (int k = 4; k < 6; k++)
                                                nmr1ind[k] = true;
                                        }

                                        break;
                                    case '7':
                                        if (filter == "so.a0~{buud'~l7~^_`[fd")
                                        {
                                            for (int k = 6; k < 8; k++)
                                                nmr1ind[k] = true;
                                        }

                                        break;

                                }

                                break;
                            case 19:
                                switch (filter[17])
                                {
                                    case '1':
                                        if (filter == "so.a0~{buud'~k0&~l1~^_`[jd")
                                        {
                                            // Selects temperatures 0 to 3; the next filter selects
                                            // 4 to 7.
                                            for (int k = 0; k < 4; k++)
                                                tcoMarks[k] = true;
                                        }

                                        break;
                                    case '5':
                                        if (filter == "so.a0~{buud'~k0&~l5~Qnfvk")
                                        {
                                            for (int k = 4; k < 8; k++)
                                                tcoMarks[k] = true;
                                        }

                                        break;

                                }

                                break;
                            case 11:
                                // This filter sets every flag, so a record becomes a row when any
                                // tracked group changed at it.
                                if (filter == "so.s0~{{sjG~x~s")
                                {
                                    DTisValid = true;

                                    for (int k = 0; k < 8; k++)
                                        nmr0ind[k] = true;
                                    for (int k = 0; k < 8; k++)
                                        nmr1ind[k] = true;
                                    for (int k = 0; k < 8; k++)
                                        nmr2ind[k] = true;
                                    for (int k = 0; k < 4; k++)
                                        heightMarks[k] = true;
                                    for (int k = 0; k < 4; k++)
                                        speedMarks[k] = true;
                                    for (int k = 0; k < 8; k++)
                                        tcoMarks[k] = true;
                                }

                                break;

                        }

                    }


                    // The record count is the length of the first value array; typeID, udt and,
                    // when present, crds and run are indexed by the same i and must be at least
                    // that long.
                    for (int i = 0, entryCount = dpValArray.First().Length; i < entryCount; i++)
                    {
                        var dataEntry = new AGDataFields();

                        dataEntry.TYPE = daJM.typeID[i];

                        // Record times are held in UTC and shown in the model's configured time
                        // zone.
                        var end = TimeZoneInfo.ConvertTimeFromUtc(daJM.udt[i], daJM.computeInfo.initInfo.timeZoneInfo);

                        // 30 December 1899 is the epoch of spreadsheet serial dates, so TDATETIME
                        // is the local time as a day count; noon on 31 December 1899 gives 1.5.
                        var start = new DateTime(1899, 12, 30);

                        dataEntry.DATETIME = formatter.ToCustomString(end, ReportFormatters.UniTimeForReportFormatPattern);
                        dataEntry.DT = end;
                        dataEntry.TDATETIME = (end - start).TotalDays;
                        dataEntry.NUMBER = number;
                        dataEntry.MODEL = modelName;
                        dataEntry.SERNUM = serialNumber;

                        // Coordinates, altitude and distance are filled only when coordinates
                        // exist; the run array is read only in that case.
                        if (daJM.crds != null)
                        {
                            dataEntry.LONGITUDE = formatter.ToCustomString(daJM.crds[i].longitude, ReportFormatters.Universal8DigitsForReportFormatPattern);
                            dataEntry.LATITUDE = formatter.ToCustomString(daJM.crds[i].latitude, ReportFormatters.Universal8DigitsForReportFormatPattern);
                            dataEntry.ALTITUDE = daJM.crds[i].altitude;
                            dataEntry.DISTANCE = daJM.run[i];
                        }

                        // Flags are cleared before reading, so the tests below see only what
                        // changed at record i.
                        FATHelper.clearFlags();
                        FATHelper.setValues(dataEntry, i);

                        // Both operands are plain bools, so the non-short-circuit & gives the same
                        // result as &&.
                        var matched = DTisValid & FATHelper.speedUpdated;

                        // Each group is tested only while nothing has matched yet; the first
                        // selected index that changed decides, and the remaining groups are not
                        // examined.
                        if (!matched)
                        {
                            for (int k = 0; k < 8; k++)
                            {
                                if (nmr0ind[k] && FATHelper.sensorsUpdated[k])
                                {
                                    matched = true;
                                    break;
                                }
                            }
                        }

                        if (!matched)
                        {
                            for (int k = 0; k < 8; k++)
                            {
                                if (nmr1ind[k] && FATHelper.countersUpdated[k])
                                {
                                    matched = true;
                                    break;
                                }
                            }
                        }

                        if (!matched)
                        {
                            for (int k = 0; k < 8; k++)
                            {
                                if (nmr2ind[k] && FATHelper.rotationsUpdated[k])
                                {
                                    matched = true;
                                    break;
                                }
                            }
                        }

                        if (!matched)
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                // The height flags are tested against consumption updates.
                                if (heightMarks[k] && FATHelper.consumptionsUpdated[k])
                                {
                                    matched = true;
                                    break;
                                }
                            }
                        }

                        if (!matched)
                        {
                            for (int k = 0; k < 4; k++)
                            {
                                // The speed flags are tested against fuel level updates.
                                if (speedMarks[k] && FATHelper.fuelLevelsUpdated[k])
                                {
                                    matched = true;
                                    break;
                                }
                            }
                        }

                        if (!matched)
                        {
                            for (int k = 0; k < 8; k++)
                            {
                                if (tcoMarks[k] && FATHelper.temperaturesUpdated[k])
                                {
                                    matched = true;
                                    break;
                                }
                            }
                        }


                        // Records that match no selected group are built and then dropped;
                        // cancellation is still checked after every record.
                        if (matched)
                            ((List<AGDataFields>)dataList).Add(dataEntry);

                        if (cancelToken.IsCancellationRequested)
                            return;
                    }

                    break;
            }
        }

    

        /// <summary>
        /// The formats the classic lists write their times and coordinates in (as the data tables for reports write them).
        /// </summary>
        private static class ReportFormatters
        {
            /// <summary>
            /// The standard universal sortable pattern, writing yyyy-MM-dd HH:mm:ssZ; it formats
            /// the DateTime as given and does not convert it to UTC.
            /// </summary>
            public const string UniTimeForReportFormatPattern = "u";
            public const string Universal8DigitsForReportFormatPattern = "fff.ffffff";
        }
    }
}
