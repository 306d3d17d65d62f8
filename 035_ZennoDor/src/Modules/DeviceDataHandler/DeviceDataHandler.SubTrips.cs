/*
 * Builds the per-trip results for a device's data by walking a tree of trip ranges, where only
 * leaf ranges become trips. For each leaf it builds the range info and fills in missing start and
 * finish addresses, falling back to the nearest geofence. It then computes the statistics, and the
 * area fields from the geofence ids at both ends, and saves area polygons. Each leaf's
 * SharedTripInfo is written into data.tripsInfo at a running index shared by reference across the
 * recursion, and progress is reported along the way. The DataArrays object is the shared state
 * that these methods read and fill in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;
using System.Threading;
using System.Linq;
using ZennoDor.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.TimeSpanSelector;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using DryIoc;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler
    {        
        /// <summary>
        /// Walks one level of the trip tree in order and recurses into nested ranges, so rangePos
        /// ends up numbering the leaves in depth-first order. sharerInfois and sharerIs act as a
        /// path stack: entry sharerI holds the sharer and 1-based sibling order at this depth.
        /// Example: top-level [A, B{C, D}] yields the leaf paths A=(1), C=(2,1) and D=(2,2).
        /// </summary>
        private static void BuildTripInfos(IZennoDor parent, TripRange[] trips, DevPrmInfoExpData devPrmInfo, DataArrays data,
            HandlerArrays handler, ValueUpdateType[] trkSts, Array[] valArrays, Array[] pntArrays,
            ColorDefinedBy colorDefByRoute, Color tripRouteColor, DevPrmColoringInfo[] colorSetCrdIndParForRoute,
            DevPrmReadingInfo colorSetCrdDepParForRoute, ColorProps[] lastColorCrdIndParValForRoute, 
            ColorDefinedBy colorDefByArea, Color tripAreaColor, DevPrmColoringInfo[] colorSetCrdIndParForArea,
            DevPrmReadingInfo colorSetCrdDepParForArea, ColorProps[] lastColorCrdIndParValForArea,
            int tabBmCount, DevPrmImagingInfo[] imgGs, DevPrmImagingInfo[] imgRs, TimeSpan bitmapMaxLength, DataPackCalcInitObject[] distanceSelectors,
            CancellationToken cancellationToken, ReportProgressPercent reportProgressPercent,
            bool calibrate, MethodInfo[] calibMeth, CustomSharerInfo[] sharerInfois, int[] sharerIs, int sharerI,
            ref int rangePos, int rangeCount,
            ValuatorInstance<TripFields>[] singleTripFieldsCrdInd, ValuatorInstance<TripFields>[] singleTripFieldsCrdInd_TimeTags,
            ValuatorInstance<TripFields>[] tripFieldsCrdInd, ValuatorInstance<TripFields>[] tripFieldsCrdInd_TimeTags,
            string[] sourceDescr, string inaccessedDataString,
            Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> devicePrmSwitchInfos,
            Dictionary<Guid, ImplementTrack[]> implementRangeTracks,
            bool createTracksForArea)
        {
            DeviceParameter[] tripParameters = devPrmInfo.tabularCrdIndParameters;
            DeviceParameter[] routeParameters = devPrmInfo.tabularCrdDepParameters;
            DeviceParameter[] trackParameters = devPrmInfo.tabularTskDepParameters;
            // Counts siblings from 1 within this call only, so each nested level starts its own
            // numbering.
            int tripOrder = 1;
            DateTime[] udt = data.udt;
            int[] FileId = data.fileID;
            bool areaMode = data.computeInfo.areaMode;

            for (int a = 0; a < trips.Length; a++)
            {
                TripRange trip = trips[a];
                // Overwrites this depth's slot for every sibling, so when a leaf is reached, slots
                // 0..sharerI describe exactly the path to it.
                if (sharerInfois != null)
                {
                    sharerInfois[sharerI] = trip.sharer;
                    sharerIs[sharerI] = tripOrder;
                }

                if (trip.tripRanges == null)
                {
                    int startIndex = trip.startPos;
                    int endIndex = trip.endPos;                    

                    // The assignment inside the argument list creates a fresh stage dictionary for
                    // this trip. The same instance is passed to handleSubTripForArea and stored as
                    // rangeStages, so stages added by either call end up in the stored trip.
                    TripInfo implementInfo = BuildTripInfo(parent, rangePos,
                        startIndex, endIndex, devPrmInfo, data, handler, trkSts, pntArrays, handler.naviMapColors ?? data.trackColor, colorDefByRoute, tripRouteColor, colorSetCrdIndParForRoute, 
                        colorSetCrdDepParForRoute, lastColorCrdIndParValForRoute, data.cursorColor, colorDefByArea, tripAreaColor, colorSetCrdIndParForArea,
                        colorSetCrdDepParForArea, lastColorCrdIndParValForArea, data.cursorImgs, tabBmCount, imgGs, imgRs,
                        trip.implement?.Sensors, bitmapMaxLength, distanceSelectors, trip.tripStages = new SortedDictionary<string, StageArrays>(),
                        cancellationToken,
                        calibrate, singleTripFieldsCrdInd, singleTripFieldsCrdInd_TimeTags, tripFieldsCrdInd, tripFieldsCrdInd_TimeTags, sourceDescr, inaccessedDataString,
                        devicePrmSwitchInfos,
                        trip.sharer?.createTracksForArea == true,
                        implementRangeTracks,
                        createTracksForArea);

                    LocationAddr addressStart = LocationAddr.Empty;
                    LocationAddr addressFinish = LocationAddr.Empty;
                    if (data.address != null)
                    {
                        LocationAddr[] adrs = data.address;
                        // The configured search threshold is used both for the address lookup and
                        // as the fallback radius of the nearest-geofence search.
                        double dist = devPrmInfo.modComSettings.ABaseThreshold;

                        if (data.searchAddrTrip)
                        {
                            // Only points whose cached address is still Empty are looked up. The
                            // lookup fills addrID, distance and baseID of the array entry in
                            // place, so a point shared by adjacent trips is looked up once unless
                            // the result stays Empty.
                            if (adrs[startIndex] == LocationAddr.Empty)
                            {
                                adrs[startIndex].addrID = ((AddressBaseAga2.SettingsFindAddressCollection)data.aga2Obj).SearchAddressByLocationIndex(
                                    data.crds[startIndex].latitude, data.crds[startIndex].longitude, dist,
                                    out adrs[startIndex].distance, out adrs[startIndex].baseID);
                                adrs[startIndex] = trySearchAddress(data, startIndex, adrs[startIndex], dist);
                            }

                            if (adrs[endIndex] == LocationAddr.Empty)
                            {
                                adrs[endIndex].addrID = ((AddressBaseAga2.SettingsFindAddressCollection)data.aga2Obj).SearchAddressByLocationIndex(
                                    data.crds[endIndex].latitude, data.crds[endIndex].longitude, dist,
                                    out adrs[endIndex].distance, out adrs[endIndex].baseID);
                                adrs[endIndex] = trySearchAddress(data, endIndex, adrs[endIndex], dist);
                            }
                        }

                        // Without address data, both ends keep LocationAddr.Empty.
                        addressStart = adrs[startIndex];
                        addressFinish = adrs[endIndex];
                    }

                    // Update types and statistics come first because CalcStatistics returns the
                    // field count that becomes the value origin index for the area parameters
                    // below.
                    UpdateTabularUpdTypes(data, trkSts, startIndex, endIndex);

                    int tabularCrdIndFieldsCountInValue = CalcStatistics(parent, tripParameters, routeParameters, trackParameters,
                        true, data, trkSts, startIndex, endIndex, data.trip, rangePos, 
                        data.tripWeightSumArrays, data.tripWeightArrays, data.usingInTripValues,
                       null, null, null, null, null, null, 
                       true);

                    // Area tracks are taken only outside area mode and only when a range info was
                    // built; otherwise no polygons are stored or saved.
                    DeviceTrack[] tracksForArea = (implementInfo != null && !areaMode) ? implementInfo.tracksForArea : null;
                    
                    // data.trip serves here as the value arrays and the caller's valArrays as the
                    // time-stamp arrays, matching the parameter order of handleSubTripForArea.
                    AreaInfo areaInfo = handleSubTripForArea(parent, startIndex, endIndex, addressStart, addressFinish, devPrmInfo.tripParameters,
                        data, trkSts, data.trip, tabularCrdIndFieldsCountInValue, rangePos, rangeCount,
                        valArrays,
                        data.usingInTripValues,
                        singleTripFieldsCrdInd, singleTripFieldsCrdInd_TimeTags, tripFieldsCrdInd, tripFieldsCrdInd_TimeTags, 
                        devicePrmSwitchInfos, tracksForArea, trip.tripStages, cancellationToken);

                    string areaMapFileName = null;
                    string areaImgFileName = null;

                    if (tracksForArea != null)
                    {
                        if (devPrmInfo.modComSettings.createAreaPolygons)
                        {
                            implementInfo.trackPolygonsForArea = areaInfo.TrackPolygons;
                        }

                        // The store is resolved from the container's current scope for each leaf.
                        // The Guid passed is the area-row id at the trip's end point.
                        var saveRes = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IAreaPolygonStore>().Save(parent, data.gfRaw[data.gfRawAreasOffset, endIndex], data.computeInfo,
                            areaInfo, rangePos);

                        // A null save result leaves both area file names null in the stored trip.
                        if (saveRes != null)
                        {
                            areaMapFileName = saveRes.MapFileName;
                            areaImgFileName = saveRes.ImageFileName;
                        }
                    }

                    if (reportProgressPercent != null)
                    {
                        // Progress is reported only when the integer percentage changes. Example
                        // with rangeCount 300: rangePos 0 gives 0 and 0, so nothing is reported;
                        // rangePos 2 gives 0 and 1, so 1 is reported.
                        int percPrev = (int)(100.0 * rangePos / rangeCount);
                        int percNew = (int)(100.0 * (rangePos + 1) / rangeCount);
                        if (percPrev != percNew)
                            reportProgressPercent(percNew); 
                    }

                    // The SharedTripInfo is stored at the running leaf index; the file ids and
                    // times come from the start and end points of the range.
                    data.tripsInfo[rangePos] = new SharedTripInfo()
                    {
                        startPos = startIndex,
                        endPos = endIndex,
                        startFileID = FileId[startIndex],
                        endFileID = FileId[endIndex],
                        timeSpan = new ReportTimeSpan(udt[startIndex], udt[endIndex]),
                        timeSpanBySharer = trip.timeSpanBySharer,
                        rangeInfo = implementInfo,
                        rangeStages = trip.tripStages,
                        areaMapFileName = areaMapFileName,
                        areaImgFileName = areaImgFileName,
                    };
                    if (sharerInfois != null)
                    {
                        // Replays the path stack for this leaf, from the top level down to the
                        // current depth, writing each level's sharer description into column
                        // rangePos.
                        for (int x = 0; x <= sharerI; x++)
                        {
                            // Invokes the level's method on the leaf's sharerIndexes element, with
                            // the sibling order as its single argument; levels with a null method
                            // are skipped.
                            if (calibMeth[x] != null) calibMeth[x].Invoke(data.sharerIndexes.GetValue(rangePos), new object[] { sharerIs[x] });
                            data.sharer[x, rangePos] = sharerInfois[x].description;
                        }
                    }
                    // Advances the shared leaf index; the caller sees the new value through ref.
                    rangePos += 1;
                }
                else
                {
                    // Nested ranges go one level deeper in the path stack and share the same
                    // running index.
                    BuildTripInfos(parent, trip.tripRanges, devPrmInfo, data,
                        handler, trkSts, valArrays, pntArrays, 
                        colorDefByRoute, tripRouteColor, colorSetCrdIndParForRoute, colorSetCrdDepParForRoute, 
                        lastColorCrdIndParValForRoute, colorDefByArea, tripAreaColor, colorSetCrdIndParForArea, colorSetCrdDepParForArea, lastColorCrdIndParValForArea,
                        tabBmCount,imgGs,imgRs, bitmapMaxLength, distanceSelectors,
                        cancellationToken, reportProgressPercent,
                        calibrate, calibMeth, sharerInfois, sharerIs, sharerI + 1,
                        ref rangePos, rangeCount,
                        singleTripFieldsCrdInd, singleTripFieldsCrdInd_TimeTags, tripFieldsCrdInd, tripFieldsCrdInd_TimeTags,
                        sourceDescr, inaccessedDataString,
                        devicePrmSwitchInfos,implementRangeTracks,
                        createTracksForArea);
                }

                tripOrder++;
                // Cancellation is checked after each sibling. A recursive call that stops early
                // returns here, where the same check stops the outer levels too.
                if (cancellationToken.IsCancellationRequested) break;
            }
        }

        /// <summary>
        /// Adds the nearest geofence to an address and returns the updated value. It searches only
        /// when the point lies in none of the non-area geofence rows, and only within the address
        /// distance, or the threshold when no address was found.
        /// </summary>
        private static LocationAddr trySearchAddress(DataArrays data, int pointIndex, LocationAddr address, double dist)
        {
            // Clears earlier results first, so each early return yields an address with no nearest
            // geofence.
            address.nearestGFName = null;
            address.nearestGFDist = 0d;

            List<QuadTreeGeoFence<ElementNode>> quadTreeList = ((DevPrmInfoExpData)data.computeInfo.prmsInfo).quadTreeList;

            if (!quadTreeList.Any())
            {
                return address;
            }

            // Проверка по геокату
            bool isSuitableGF = false;
            // Any non-empty id in these rows means the point already lies inside a geofence, so no
            // nearest one is looked for.
            for (int i = 0; i < data.gfRawWithoutAreas; i++)
            {
                if (data.gfRaw[i, pointIndex] != Guid.Empty)
                {
                    isSuitableGF = true;
                    break;
                }
            }
            
            if (isSuitableGF) return address;

            NearestGeoFenceQuery query = new NearestGeoFenceQuery();
            query.point = data.crds[pointIndex];

            ElementNode elem = null;

            // A found address (addrID >= 0) limits the radius to its distance, so a geofence is
            // kept only when it is nearer than that address.
            double minLen;
            if (address.addrID >= 0)
            {
                minLen = address.distance;
            }
            else
            {
                minLen = dist;
            }

            // curdist starts at the radius in degree terms and shrinks as nearer candidates are
            // found; only a candidate strictly below it replaces the current one.
            double curdist = MathematicExtenders.DegreeDiscrepancy(minLen);
            // searchArea holds longitude and latitude offsets that the query turns into a box
            // around the point.
            query.searchArea = MathematicExtenders.MeterDistance(minLen, query.point);

            // Перебор в квадродереве
            foreach (var quadElem in quadTreeList.SelectMany(query.SelectElements))
            {
                // Candidates are ranked by the distance from the point to the centre of their
                // bounding box, not to the geofence outline.
                var dist0 = MathematicExtenders.DegreeDiscrepancy(query.point, quadElem.BoundingBox.Center);

                if (curdist > dist0)
                {
                    curdist = dist0;
                    elem = quadElem.GeoFence;
                }
            }

            if (elem != null)
            {
                address.nearestGFName = elem.Name;
                // The winning degree distance is converted back to meters for the stored value.
                address.nearestGFDist = MathematicExtenders.MeterDistance(curdist);
            }
            return address;
        }

        /// <summary>
        /// Обработка величин на отрезке
        /// </summary>        
        private static AreaInfo handleSubTripForArea(IZennoDor parent, int posBegin, int posEnd, LocationAddr addressStart,
            LocationAddr addressEnd, DeviceParameter[] parameters, DataArrays data,
            ValueUpdateType[] trkSts, Array[] valArrays, int valOriginIndex, int rangeIndex, int rangeCount,
            Array[] tmStmpArrays, Array[][] usingValues, ValuatorInstance<TripFields>[] crdIndValArrays_AreaFileds, 
            ValuatorInstance<TripFields>[] crdIndTmStmpArrays_AreaFileds, ValuatorInstance<TripFields>[] crdIndValArrays_TripFlds, 
            ValuatorInstance<TripFields>[] crdIndTmStmpArrays_TripFlds,
            Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> devicePrmSwitchInfos,
            DeviceTrack[] tracksForArea, SortedDictionary<string, StageArrays> stages,
            CancellationToken cancellationToken, ValInfoLists crdIndValInfoList = null, ValInfoLists tmStmpValInfoList = null)
        {
            // Reuses the caller's lists only when both are given, clearing them first. If either
            // is missing, both are replaced by new ones.
            if (crdIndValInfoList == null || tmStmpValInfoList == null)
            {
                crdIndValInfoList = new ValInfoLists();
                tmStmpValInfoList = new ValInfoLists();
            }
            else
            {
                crdIndValInfoList.Clear();
                tmStmpValInfoList.Clear();
            }

            // These flags, the area info and the current area are passed by ref through every
            // parameter, so results build up across the loop.
            bool computeError = false;
            bool outOfMemoryExceptionWasThrown = false;

            AreaInfo retAreasInfo = AreaInfo.Empty;
            Area curArea = null;

            // gfRaw holds one row per geofence point slot for each sample. Each non-area type
            // takes gfRawLength[i] consecutive rows (1 or 4), and the area row follows them all.
            int[] gfRawLength = data.gfRawLength;
            var gfRaw = data.gfRaw;
            var gfRoutes = data.gfRoutes;
            int gfRawWithoutAreas = data.gfRawWithoutAreas;
            int gfRawAreasIndex = data.gfRawAreasIndex;

            // Массив ID гекатов, применимых к позиции
            Quadro<Guid>[] gfArr_Start = new Quadro<Guid>[4];
            Guid[] gfArr_Start_Route = new Guid[4];
            Guid gfArr_Start_Area = Guid.Empty;

            Quadro<Guid>[] gfArr_End = new Quadro<Guid>[4];
            Guid[] gfArr_End_Route = new Guid[4];
            Guid gfArr_End_Area = Guid.Empty;

            // Without row lengths, all start and end ids stay empty and only the addresses
            // distinguish the ends.
            if (gfRawLength != null)
            {
                // off tracks the first row of the current type. Example: lengths {1, 4, 0} use
                // rows 0 and 1–4, leaving off at 5 for the area row. The arrays hold four types,
                // so a larger gfRawWithoutAreas would go out of range.
                int off = 0;
                for (int i = 0; i < gfRawWithoutAreas; i++)
                {
                    int pointsCount = gfRawLength[i];
                    if (pointsCount != 0)
                    {
                        gfArr_Start[i].q1 = gfRaw[off, posBegin];
                        gfArr_End[i].q1 = gfRaw[off, posEnd];
                        // Types with four rows fill all quadrants; single-row types fill only q1,
                        // leaving the others empty.
                        if (pointsCount == 4)
                        {
                            gfArr_Start[i].q2 = gfRaw[off + 1, posBegin];
                            gfArr_Start[i].q3 = gfRaw[off + 2, posBegin];
                            gfArr_Start[i].q4 = gfRaw[off + 3, posBegin];

                            gfArr_End[i].q2 = gfRaw[off + 1, posEnd];
                            gfArr_End[i].q3 = gfRaw[off + 2, posEnd];
                            gfArr_End[i].q4 = gfRaw[off + 3, posEnd];
                        }

                        if (gfRoutes[i] != null)
                        {
                            gfArr_Start_Route[i] = gfRoutes[i][posBegin];
                            gfArr_End_Route[i] = gfRoutes[i][posEnd];
                        }

                        off += pointsCount;
                    }
                }

                // An endpoint takes the area id only if its neighbour inside the trip has the same
                // id. A one-point trip (posBegin == posEnd) gets no area id at either end and
                // never reads a neighbour row.
                if (gfRawAreasIndex >= 0 && posBegin < posEnd && gfRaw[off, posBegin] == gfRaw[off, posBegin + 1])
                {
                    gfArr_Start_Area = gfRaw[off, posBegin];
                }
                if (gfRawAreasIndex >= 0 && posBegin < posEnd && gfRaw[off, posEnd - 1] == gfRaw[off, posEnd])
                {
                    gfArr_End_Area = gfRaw[off, posEnd];
                }
            }

            // Only the end-point parameters carry the area tracks and image format; the
            // start-point parameters pass null for both.
            TripFieldsParams tripParams_Start = new TripFieldsParams(posBegin, data, gfArr_Start,
                gfArr_Start_Route, addressStart,
                gfArr_Start_Area, rangeIndex, rangeCount,
                null,
                null, stages, data.tripPrmsGroupInfoArray);

            TripFieldsParams tripParams_End = new TripFieldsParams(posEnd, data,
                gfArr_End, gfArr_End_Route, addressEnd, gfArr_End_Area,
                rangeIndex, rangeCount,
                tracksForArea, data.computeInfo.areaImageFormat, stages, data.tripPrmsGroupInfoArray);

            // Each valuator array is indexed by the parameter position, so all four arrays need at
            // least parameters.Length entries.
            for (int kk = 0; kk < parameters.Length; kk++)
            {
                // An exception from one parameter is discarded, and the loop goes on to the next
                // parameter.
                try
                {
                    DeviceParameter.fillTripParameter(
                       parent, posBegin, posEnd, parameters[kk], data, trkSts,
                       valArrays, valOriginIndex, tmStmpArrays, usingValues, crdIndValInfoList,
                       tmStmpValInfoList, rangeIndex, ref crdIndValArrays_AreaFileds[kk],
                       ref crdIndTmStmpArrays_AreaFileds[kk], ref crdIndValArrays_TripFlds[kk], ref crdIndTmStmpArrays_TripFlds[kk],
                       devicePrmSwitchInfos, tracksForArea,
                       ref computeError, ref outOfMemoryExceptionWasThrown, ref retAreasInfo, ref curArea,
                       tripParams_Start, tripParams_End);
                }
                catch (Exception)
                {
                }
                if (cancellationToken.IsCancellationRequested)
                    break;

                // valOriginIndex advances by each parameter's length, so the next parameter reads
                // its own block of fields.
                valOriginIndex += parameters[kk].length;

                // The out-of-memory flag set inside the fill call is raised again here, ending the
                // loop after the index has been advanced.
                if (outOfMemoryExceptionWasThrown)
                    throw new OutOfMemoryException();
            }

            return retAreasInfo;
        }


        /// <summary>
        /// Computes switch statuses for each trip parameter in order and stores the non-null
        /// results in data.valArrays by parameter name. The field offset and the ref fields carry
        /// over between parameters.
        /// </summary>
        private static void handleDevParametersForTrip(IZennoDor parent, FinalFields finalFields, LocationAddr address, DeviceParameter[] parameters, DataArrays data, ValueUpdateType[] trkSts,
            int rangeIndex, int tabularCrdIndFieldsCountInValue,
            CrdIndependentFields fields, Array[][] valArrays, List<int>[] allDevicesParamIndexes,
            SortedDictionary<string, object> valArraysForReport,
            SortedDictionary<string, DevSwitchPrmStatusInfo> devicePrmSwitchInfos, SortedDictionary<string, DevPrmAddStatusInfo> devicePrmAddInfos,
            SortedDictionary<string, object> valArraysForReportForPassportTable,
            SortedDictionary<string, DevSwitchPrmStatusInfo> devicePrmSwitchInfosForPassport, SortedDictionary<string, DevPrmAddStatusInfo> devicePrmAddInfosForPassport)
        {
            // Both lists are shared by all parameters in this call and are never cleared between
            // them.
            ValInfoLists strValInfoList = new ValInfoLists();
            ValInfoLists tmStmpValInfoList = new ValInfoLists();
            for (int paramIterator = 0; paramIterator < parameters.Length; paramIterator++)
            {
                DevSwitchPrmStatusInfo[] switchStatuses = DeviceParameter.ComputeParameterStatuses(parent, finalFields, address, parameters[paramIterator], data, trkSts,
                    rangeIndex, tabularCrdIndFieldsCountInValue, ref fields, valArrays,
                    allDevicesParamIndexes, strValInfoList, tmStmpValInfoList, valArraysForReport, devicePrmSwitchInfos,
                    devicePrmAddInfos, valArraysForReportForPassportTable, devicePrmSwitchInfosForPassport, devicePrmAddInfosForPassport);
                if (switchStatuses != null)
                {
                    if (data.valArrays == null)
                    {
                        data.valArrays = new SortedDictionary<string, DevSwitchPrmStatusInfo[]>();
                    }
                    // SortedDictionary.Add throws on a duplicate key, so a repeated parameter
                    // name, or a second run on the same data, fails here.
                    data.valArrays.Add(parameters[paramIterator].name, switchStatuses);
                }

                // Moves the field offset past this parameter so that the next one starts after its
                // fields.
                tabularCrdIndFieldsCountInValue += parameters[paramIterator].length;
            }
        }   
    

        /// <summary>
        /// A search of the geofences near a point: those whose boxes meet the box of searchArea (the longitude and
        /// latitude offsets) around the point.
        /// </summary>
        private sealed class NearestGeoFenceQuery
        {
            /// <summary>
            /// The point whose surroundings are searched; it is set before the query is enumerated.
            /// </summary>
            public Coordinates point;
            /// <summary>
            /// Half-widths of the box in longitude and latitude, not a radius in meters.
            /// </summary>
            public Coordinates searchArea;

            /// <summary>
            /// Builds the box corners as (point − offset) and (point + offset) with zero height.
            /// The query is enumerated lazily through SelectMany, so point and searchArea are read
            /// as each tree is visited.
            /// </summary>
            public IEnumerable<QuadTreeElem<ElementNode>> SelectElements(QuadTreeGeoFence<ElementNode> tree)
            {
                return tree.GetContains(
                    new Coordinates(point.longitude - searchArea.longitude, point.latitude - searchArea.latitude, 0.0),
                    new Coordinates(point.longitude + searchArea.longitude, point.latitude + searchArea.latitude, 0.0));
            }
        }
    }
}
