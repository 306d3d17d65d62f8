/*
 * Turns one device's records into a filtered track and the arrays derived from it: which fixes are
 * usable, their coordinates, course, speed, vertical speed, running distance, and geofence, area
 * and route hits per record. processDevice walks the records in the order of the loaders whose udt
 * is not negative. It keeps several arrays aligned by record index (type codes, times, date and
 * coordinate filter marks) and a compact fix index mapped back to records through crdPosArray. The
 * stages run in a fixed order: coordinate filtering, identification coordinates, compaction,
 * teleport cleanup, smoothing and map lookups, speeds, expansion to every record, then a geofence
 * search group by group. Each stage reads the arrays left by the one before, and between stages a
 * set cancellation token makes the method return with whatever it has written so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using GarraTix;
using BINParser;
using ZennoDor.Extenders;
using ZennoDor.Classes;


namespace ZennoDor.Modules.DeviceDataHandler
{
    // Класс, обрабатывающий данные устройств
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// Fills arrays and handlerArrays in place for one device. recCount is the record count,
        /// and arrays.records, typeID, udt and handlerArrays.dtf are indexed by the same record
        /// position as the items of the loaders with udt &gt;= 0, taken in order. motionOnly stops
        /// after the parking search, and allowMultithreading lets the per-fix geofence search run
        /// on several threads.
        /// </summary>
        private void processDevice(
            IZennoDor app, DeviceParameter[] prmList,
            CalcPrmsSettings calcPrmsSettings, FltrCorrSettings filterAndCorrectSettings,
            CorrByPrmsSettings correctByParamsSettings, ElmDevComSettings modComSettings,
            int recCount, DataArrays arrays, HandlerArrays handlerArrays, List<PropertyTableItem> CorrectionValues, OnlineInfo onlInfo,
            CancellationToken cancellationToken,
            bool allowMultithreading, bool motionOnly = false)
        {
            // Four-slot key reused at every record where more than one fence slot is occupied. It
            // is handed to AddElementsStatus as the combined overlay status.
            Quadro<Guid> old_crd_loc = new Quadro<Guid>();
            // stopFlg is never reassigned in this method, so the near-zero test in both HDOP
            // expressions always applies. A mobile fix within 0.12 degree of both latitude and
            // longitude zero is treated as HDOP 0 and rejected.
            bool stopFlg = true;

            // Per-record inputs: a type code, a timestamp and a date filtration mark. All three
            // are indexed by the same record position as crdFilterArray.
            byte[] typeInfoArray = arrays.typeID;
            IList<LoaderInfo> loaderInfoArray = arrays.loadersInfo;
            DateTime[] dtArray = arrays.udt;
            DTFiltration[] dtFiltrationArray = handlerArrays.dtf;
            // Creates a new coordinate filter array for this run and publishes it at once as
            // arrays.llf. Entries start at the enum's default value, and records of types this
            // method never marks keep that value.
            var crdFilterArray = arrays.llf = new CrdFiltration[recCount];
            bool isMobile = !modComSettings.stationary;
            // Counts records marked OK by the walk below. After the error-window pass it is
            // replaced by the count returned from HandlerArrays.createCrdPosArray.
            int recCount_lessFiltration = 0;
            // crdPosArray maps a compact fix index to its record index. crdsArray first holds one
            // coordinate per fix and later one per record.
            int[] crdPosArray = null;
            Coordinates[] crdsArray = null;

            // Геозоны
            Dictionary<long, PropertyTable> geoFencesById = arrays.computeInfo.initInfo.GeoFences.ById;
            // Идентификация по показанию (по значению)
            Coordinates[] crdArrayIV = null;
            // crdArrayIV and cardIDIV are allocated only when the first identification event with
            // a usable fence centre is seen. Later checks treat null as "no record carries an
            // identification coordinate".
            string[] cardIDIV = null;
            // These two registry properties are reused for every fence lookup. Each GetProps call
            // through propInfoArray overwrites their type and value, and the code reads them right
            // after the call.
            var namePropInfo = new RegistryProperty(EncodedStrings.Decode("k]C:[%Y#Z..)", 58785));
            var emrPropInfo = new RegistryProperty(EncodedStrings.Decode("iW.", 61643));
            var propInfoArray = new RegistryProperty[] { namePropInfo, emrPropInfo };
            // Maps a fence's card id (its string property) to the Int32 property of the same
            // fence. The int becomes an ARGB colour when routes are filled in below; a later
            // lookup of the same id overwrites the stored value.
            var emrProps = new Dictionary<string, int>();

            #region Сформируем массив crdFilterArray с учётом фильтрации координат

            {
                // Reference point of the backward teleport pass: the coordinate of the nearest
                // later fix accepted so far. It stays Empty until one fix has passed.
                Coordinates ivl_crd = Coordinates.Empty;

                #region Фильтрация телепортаций

                // First teleport pass, walking from the last record back to the first. It only
                // sets Teleportation marks, and the forward pass below keeps them, so a fix
                // survives only if it passes the check against both its later and its earlier
                // neighbour.
                if (filterAndCorrectSettings.skipTeleportations)
                {
                    int ind, i;
                    // ind walks from recCount - 1 down to 0; i only counts the iterations.
                    for (ind = recCount - 1, i = 0; i < recCount; ind--, i++)
                    {
                        DeviceRecord tmPrm = arrays.records[ind];
                        // Only records with type code 0 and a date mark no worse than OK take
                        // part. Other records are skipped without a mark here.
                        if (typeInfoArray[ind] != 0 || dtFiltrationArray[ind] > DTFiltration.OK)
                            continue;
                        var rec = (DeviceMainRecord)tmPrm;
                        // Mobile devices use the record's HDOP unless the fix lies in the
                        // near-zero box, which yields 0. Stationary devices always use 7.
                        int hdop = isMobile ?
                            (!stopFlg || -.12 >= rec.Longitude || rec.Longitude >= .12 || -.12 >= rec.Latitude || rec.Latitude >= .12 ?
                                rec.HDOP : 0) : 7;
                        // A fix is accepted only when 0 < hdop <= 8 - acceptableSignalStrength.
                        // With strength 3 the largest accepted HDOP is 5, and the constant 7 for
                        // stationary devices passes only when strength is 1 or less.
                        if (hdop <= 0)
                            continue;
                        if (hdop > 8 - filterAndCorrectSettings.acceptableSignalStrength)
                            continue;

                        var targetCoord = new Coordinates(rec.Longitude, rec.Latitude, 0);
                        // No fix can be a teleport before a reference exists, so the first
                        // accepted fix of the pass is never marked.
                        if (ivl_crd != Coordinates.Empty)
                        {
                            // skipCorrectCoordinates here is the handler's list of points, not the
                            // setting of the same name. Each item gives a point, an inner radius
                            // skippedDist and an outer radius unskippedDist.
                            foreach (var skipCrd in skipCorrectCoordinates)
                            {
                                // A jump counts as a teleport when the new fix lands within
                                // skippedDist of a listed point while the reference is farther
                                // than unskippedDist from it. The first matching point decides.
                                if (MathematicExtenders.distanceFast(targetCoord, skipCrd.skippedCoord) < skipCrd.skippedDist &&
                                    MathematicExtenders.distanceFast(ivl_crd, skipCrd.skippedCoord) > skipCrd.unskippedDist)
                                {
                                    crdFilterArray[ind] = CrdFiltration.Teleportation;
                                    break;
                                }
                            }
                        }
                        // Only non-teleport fixes become the new reference, so a run of jumps is
                        // always compared with the last good fix.
                        if (crdFilterArray[ind] != CrdFiltration.Teleportation)
                            ivl_crd = targetCoord;
                    }
                }

                #endregion Фильтрация телепортаций

                // Time of the latest identification event that set movingCrd. MinValue means none
                // is pending: the difference to any record time is then far above 10 seconds, so
                // the override at the end of the coordinate case cannot fire.
                DateTime mtp = DateTime.MinValue;
                // Window after an identification event during which one rejected fix is still
                // accepted at the fence centre.
                TimeSpan skipCrdPeriod = TimeSpan.FromSeconds(10);
                Coordinates movingCrd = Coordinates.Empty;
                string movingCardId = string.Empty;
                // looker and looker_crd hold the time and coordinate of the last fix accepted in
                // this forward walk. They drive the collision test and the forward teleport test.
                DateTime looker = DateTime.MinValue;
                var looker_crd = Coordinates.Empty;
                // Record index running across all loaders. It must advance once per item so that
                // it stays aligned with typeInfoArray, dtArray and crdFilterArray.
                int ind1 = 0;
                // State for assembling a long message from one header record and several 6-byte
                // body records.
                int naviMessageType = 0;
                int naviMessageLength = 0;
                int naviMessageCount = 0;
                var naviMessage = new List<byte>();

                // The same udt >= 0 filter and loader order are used in the second walk further
                // down. Both walks must enumerate exactly the records that the recCount-sized
                // arrays describe.
                foreach (var loaderInfo in loaderInfoArray.Where(x => x.udt >= 0))
                {
                    IList<DeviceRecord> loaderItems = loaderInfo.items;
                    for (int niRec = 0, niRecCount = loaderItems.Count; niRec < niRecCount; niRec++)
                    {
                        DeviceRecord tmPrm = loaderItems[niRec];
                        // The record kind comes from the type array by position, not from the
                        // record object, and the cast below relies on the two agreeing.
                        RecordType deviceRecType = (RecordType)typeInfoArray[ind1];
                        switch (deviceRecType)
                        {
                            #region Координаты

                            case RecordType.Main:
                            case RecordType.DeviceData:
                                {
                                    // Date-filtered records get the CrdFiltration mark. The break
                                    // leaves the whole switch, so neither this case nor the
                                    // collision case can be rescued by the identification override
                                    // below.
                                    if (dtFiltrationArray[ind1] > DTFiltration.OK)
                                    {
                                        crdFilterArray[ind1] = CrdFiltration.CrdFiltration;
                                        break;
                                    }
                                    // Any record not strictly later than the last accepted fix is
                                    // a Collision_1S. For example, a second record stamped
                                    // 12:00:05 right after an accepted 12:00:05 fix is rejected.
                                    if (looker >= dtArray[ind1])
                                    {
                                        crdFilterArray[ind1] = CrdFiltration.Collision_1S;
                                        break;
                                    }

                                    var rec = (DeviceMainRecord)tmPrm;
                                    // Same HDOP rule as the backward pass, written with the
                                    // near-zero box tested positively.
                                    var hdop = isMobile ?
                                        ((stopFlg && -0.12 < rec.Longitude && rec.Longitude < 0.12 && -0.12 < rec.Latitude && rec.Latitude < 0.12) ?
                                            0 : rec.HDOP) : 7;
                                    if (hdop <= 0)
                                    {
                                        crdFilterArray[ind1] = CrdFiltration.ZeroHDOP;
                                    }
                                    else if (hdop <= 8 - filterAndCorrectSettings.acceptableSignalStrength)
                                    {
                                        var targetCoord = new Coordinates(rec.Longitude, rec.Latitude, 0);
                                        // Forward teleport test against the previous accepted fix,
                                        // using the same point list and radii as the backward
                                        // pass.
                                        if (filterAndCorrectSettings.skipTeleportations && looker_crd != Coordinates.Empty)
                                        {
                                            foreach (var skipCrd in skipCorrectCoordinates)
                                            {
                                                if (MathematicExtenders.distanceFast(targetCoord, skipCrd.skippedCoord) < skipCrd.skippedDist &&
                                                    MathematicExtenders.distanceFast(looker_crd, skipCrd.skippedCoord) > skipCrd.unskippedDist)
                                                {
                                                    crdFilterArray[ind1] = CrdFiltration.Teleportation;
                                                    break;
                                                }
                                            }
                                        }

                                        // Reads the array, so Teleportation marks from the
                                        // backward pass also block acceptance here.
                                        if (crdFilterArray[ind1] != CrdFiltration.Teleportation)
                                        {
                                            crdFilterArray[ind1] = CrdFiltration.OK;
                                            looker = dtArray[ind1];
                                            looker_crd = targetCoord;
                                            ++recCount_lessFiltration;
                                        }
                                    }
                                    else
                                    {
                                        crdFilterArray[ind1] = CrdFiltration.Inaccuracy;
                                    }

                                    // On a mobile device, a fix rejected for HDOP, accuracy or
                                    // teleport is still accepted when it comes within 10 seconds
                                    // after an identification event, and it is placed at the fence
                                    // centre. For example, an event at 12:00:00 rescues a
                                    // zero-HDOP fix at 12:00:07 but not one at 12:00:12. Resetting
                                    // mtp limits each event to one rescued fix.
                                    if ((isMobile && crdFilterArray[ind1] != CrdFiltration.OK) && (
                                        dtArray[ind1] - mtp < skipCrdPeriod))
                                    {
                                        crdFilterArray[ind1] = CrdFiltration.OK;
                                        looker = dtArray[ind1];
                                        ++recCount_lessFiltration;
                                        if (crdArrayIV != null)
                                        {
                                            crdArrayIV[ind1] = movingCrd;
                                            cardIDIV[ind1] = movingCardId;
                                        }
                                        // The rescued coordinate becomes the reference for the
                                        // next collision and teleport tests.
                                        looker_crd = movingCrd;
                                        mtp = DateTime.MinValue;
                                    }
                                }
                                break;

                            #endregion

                            #region IButton

                            case RecordType.IButtonData:
                                {
                                    var rec = (DeviceIButtonRecord)tmPrm;
                                    // Only IButtonData records of type 1 on mobile devices whose
                                    // value is a known geofence id count as identification events.
                                    if (rec.Type == 1 && isMobile && geoFencesById.TryGetValue(rec.Value, out PropertyTable idPT))
                                    {
                                        // The fence element comes from the first entry of the
                                        // fence's property table, whose value is cast to a tuple;
                                        // Item1 is the element.
                                        var fence = ((Tuple<GroupOrElementInfo, string>)idPT.Entries.First().value).Item1;
                                        if (fence is ElementNode fenceNode)
                                        {
                                            // Only the first geo object of the fence is used, and
                                            // only when it is a circle, because its centre becomes
                                            // the event coordinate.
                                            var geoObject = fenceNode.geoCache.GetFirstGeoObject() as AgGeoObjectCircle;
                                            if (geoObject != null)
                                            {
                                                movingCrd.longitude = geoObject.Centr.Longitude;
                                                movingCrd.latitude = geoObject.Centr.Latitude;
                                                movingCrd.altitude = geoObject.Centr.Altitude;
                                                mtp = dtArray[ind1];
                                                // Loads the two registry properties of this fence
                                                // into namePropInfo and emrPropInfo.
                                                // default(DateTime) is passed as the time argument.
                                                app.PropertiesRegistry.GetProps(ElementType.DirectZone, fence.GUID, true, propInfoArray, default(DateTime));
                                                // The card id is the string property's value, or
                                                // empty when it is missing or not a string. An empty
                                                // id stores no colour.
                                                movingCardId = namePropInfo.type == PropType.String && namePropInfo.value != null ? namePropInfo.value.ToString() : string.Empty;
                                                if (!string.IsNullOrEmpty(movingCardId) && emrPropInfo.type == PropType.Int32)
                                                {
                                                    if (emrPropInfo.value is int emrVal)
                                                        emrProps[movingCardId] = emrVal;
                                                }

                                                // The identification arrays are allocated on the
                                                // first event that has a circle centre and are kept
                                                // for the rest of the run.
                                                if (crdArrayIV == null)
                                                {
                                                    crdArrayIV = new Coordinates[recCount];
                                                    cardIDIV = new string[recCount];
                                                }
                                            }
                                        }
                                    }
                                }
                                break;

                            #endregion

                            #region NaviData

                            // Header of a long message. It is accepted only when RecordCount
                            // equals TotalLength divided by 6 and rounded up. For example, 14
                            // bytes need (14 + 5) / 6 = 3 bodies; any other count leaves no
                            // message pending.
                            case RecordType.LONG_RECORD_L1:
                                var longARec = (DeviceLongRecordHeader)tmPrm;
                                int totalLength = longARec.TotalLength;
                                int recordCount = longARec.RecordCount;
                                naviMessageType = longARec.DataType;
                                if ((totalLength + 5) / 6 == recordCount)
                                {
                                    naviMessageLength = totalLength;
                                    naviMessageCount = recordCount;
                                }
                                else
                                {
                                    naviMessageLength = naviMessageCount = 0;
                                }
                                // A new header always discards a partly collected message.
                                naviMessage.Clear();
                                break;

                            case RecordType.LONG_RECORD_L2:
                                var longBRec = (DeviceLongRecordBody)tmPrm;
                                // Bodies are ignored unless a valid header is pending.
                                if (naviMessageCount != 0)
                                {
                                    // Bodies must arrive in order: the expected RecordIndex is the
                                    // number of complete 6-byte chunks already collected, so the
                                    // first body is 0 and the next is 1. An out-of-order body
                                    // abandons the whole message.
                                    if (naviMessage.Count / 6 == longBRec.RecordIndex)
                                    {
                                        // Copies the six data bytes one at a time and stops at the
                                        // declared length. For a 20-byte message the fourth body
                                        // adds 2 bytes, and its last 4 bytes are ignored.
                                        for (int ani = 0; ani < 6; ani++)
                                        {
                                            naviMessage.Add(longBRec.Data[ani]);

                                            if (naviMessage.Count >= naviMessageLength)
                                            {
                                                // Clearing the counters makes later bodies be
                                                // ignored until the next header.
                                                naviMessageLength = naviMessageCount = 0;

                                                var nmArr = naviMessage.ToArray();
                                                naviMessage.Clear();
                                                // Only messages of data type 'S' are parsed for
                                                // fence ids; other complete messages are dropped.
                                                if (naviMessageType != 'S')
                                                    break;
                                                Coordinates newCoord = Coordinates.Empty;
                                                int coordsCount = 0;
                                                int nmInd = 0;
                                                string tmpCardId = string.Empty;
                                                // The payload is read as a series of entries, each a
                                                // length byte followed by that many bytes. Parsing
                                                // stops at the first entry that would run past the
                                                // end.
                                                while (nmInd < nmArr.Length)
                                                {
                                                    int tmpLength = nmArr[nmInd++];
                                                    if (nmInd + tmpLength > nmArr.Length)
                                                        break;
                                                    // Only 8-byte entries are used, read as a 64-bit
                                                    // geofence id in the platform's byte order. Entries
                                                    // of other lengths are skipped over.
                                                    if (tmpLength == 8)
                                                    {
                                                        var id = BitConverter.ToInt64(nmArr, nmInd);
                                                        if (isMobile && geoFencesById.TryGetValue(id, out PropertyTable idPT))
                                                        {
                                                            var fence = ((Tuple<GroupOrElementInfo, string>)idPT.Entries.First().value).Item1;
                                                            if (fence is ElementNode fenceNode)
                                                            {
                                                                var geoObject = fenceNode.geoCache.GetFirstGeoObject() as AgGeoObjectCircle;
                                                                if (geoObject != null)
                                                                {
                                                                    // Sums the centres of all listed fences that are
                                                                    // circles, so they can be averaged below.
                                                                    newCoord.longitude += geoObject.Centr.Longitude;
                                                                    newCoord.latitude += geoObject.Centr.Latitude;
                                                                    newCoord.altitude += geoObject.Centr.Altitude;
                                                                    // The card id is taken from the first fence whose
                                                                    // name property is a non-empty string. Later fences
                                                                    // are not queried once an id is found.
                                                                    if (string.IsNullOrEmpty(tmpCardId))
                                                                    {
                                                                        app.PropertiesRegistry.GetProps(ElementType.DirectZone, fence.GUID, true, propInfoArray, default(DateTime));
                                                                        tmpCardId = namePropInfo.type == PropType.String && namePropInfo.value != null ? namePropInfo.value.ToString() : string.Empty;
                                                                        if (!string.IsNullOrEmpty(tmpCardId) && emrPropInfo.type == PropType.Int32)
                                                                        {
                                                                            if (emrPropInfo.value is int emrVal)
                                                                                emrProps[tmpCardId] = emrVal;
                                                                        }
                                                                    }
                                                                    ++coordsCount;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    nmInd += tmpLength;
                                                }
                                                // When no listed fence has a circle, the message
                                                // sets no event, and movingCrd and mtp keep their
                                                // previous values.
                                                if (coordsCount <= 0)
                                                    break;
                                                // The event coordinate is the mean of the centres.
                                                // Two fences centred at (10, 50) and (12, 52) give
                                                // (11, 51).
                                                movingCrd = newCoord / coordsCount;
                                                mtp = dtArray[ind1];
                                                movingCardId = tmpCardId;

                                                if (crdArrayIV == null)
                                                {
                                                    crdArrayIV = new Coordinates[recCount];
                                                    cardIDIV = new string[recCount];
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        naviMessageLength = naviMessageCount = 0;
                                        naviMessage.Clear();
                                    }
                                }
                                break;

                            #endregion

                            default:
                                break;
                        }
                        // Advances for every item, including record kinds the switch ignores, to
                        // keep the record index aligned.
                        ind1++;
                    }
                }
                // Runs only when some record got an identification coordinate. It walks
                // consecutive OK records in pairs and lets calcRouteIfGeofence fill coordinates,
                // card ids and colours between them.
                if (crdArrayIV != null)
                {
                    int prevInd = -1;
                    int nextInd = -1;
                    Coordinates filledCoord = Coordinates.Empty;
                    string filledCardId = null;
                    Color filledColor = default;
                    // Must run before naviMapFileNames and naviMapColors are read, because the
                    // loop writes both by record index.
                    handlerArrays.creatNaviMapFileNameArray();
                    var naviMapFileNameArray = handlerArrays.naviMapFileNames;
                    var naviMapColorArray = handlerArrays.naviMapColors;
                    for (int i = 0; i < recCount; i++)
                    {
                        // prevInd is the previous OK record. Records of any other mark are neither
                        // a pair endpoint nor a reset point.
                        if (crdFilterArray[i] == CrdFiltration.OK)
                        {
                            if (prevInd >= 0)
                            {
                                Coordinates ivaCrd = crdArrayIV[prevInd];
                                Coordinates ivbCrd = crdArrayIV[i];
                                // A pair is handled only when at least one endpoint carries an
                                // identification coordinate.
                                if ((ivaCrd != Coordinates.Empty) || (ivbCrd != Coordinates.Empty))
                                {
                                    Tuple<Coordinates, Coordinates, string> ivbResult;
                                    // An endpoint without an identification coordinate takes the
                                    // raw fix latitude and longitude. Its altitude is left as
                                    // Coordinates.Empty holds it.
                                    if (ivaCrd == Coordinates.Empty)
                                    {
                                        var varv_rec = (DeviceMainRecord)arrays.records[prevInd];
                                        ivaCrd.longitude = varv_rec.Longitude;
                                        ivaCrd.latitude = varv_rec.Latitude;
                                    }
                                    if (ivbCrd == Coordinates.Empty)
                                    {
                                        var varv_rec1 = (DeviceMainRecord)arrays.records[i];
                                        ivbCrd.longitude = varv_rec1.Longitude;
                                        ivbCrd.latitude = varv_rec1.Latitude;
                                    }
                                    // calcRouteIfGeofence receives the filter array, the
                                    // identification array and the OK count by reference, so it
                                    // may change all three. A null result leaves the pair
                                    // unchanged.
                                    if ((ivbResult = calcRouteIfGeofence(
                                        app, dtArray, crdFilterArray, crdArrayIV, prevInd, i, ivaCrd, ivbCrd, cardIDIV[prevInd], cardIDIV[i],
                                        ref recCount_lessFiltration, cancellationToken)) != null)
                                    {
                                        // Item1 replaces the start point's identification
                                        // coordinate. Item2 is only remembered, because the end
                                        // point is rewritten as the start of the next pair.
                                        crdArrayIV[prevInd] = ivbResult.Item1;
                                        filledCoord = ivbResult.Item2;
                                        nextInd = i;
                                        filledCardId = ivbResult.Item3;
                                        // A card id without a stored Int32 leaves emrVal at 0, and
                                        // Color.FromArgb(0) is a colour with every channel zero.
                                        emrProps.TryGetValue(filledCardId, out var emrVal);
                                        filledColor = Color.FromArgb(emrVal);
                                        // Labels the records from the pair's start up to, but not
                                        // including, its end with the card id and colour.
                                        for (int off = prevInd; off < i; off++)
                                        {
                                            naviMapFileNameArray[off] = filledCardId;
                                            naviMapColorArray[off] = filledColor;
                                        }
                                    }
                                }
                            }
                            prevInd = i;
                        }
                    }
                    // After the loop, only the last successful pair's Item2 is written, at its end
                    // record. That pair's card id and colour extend to the final record.
                    if (nextInd >= 0)
                    {
                        crdArrayIV[nextInd] = filledCoord;
                        for (int i = nextInd; i < recCount; i++)
                        {
                            naviMapFileNameArray[i] = filledCardId;
                            naviMapColorArray[i] = filledColor;
                        }
                    }
                }
            }

            #endregion

            // Accumulators for zone statuses: AddElementsStatus appends to tempInfoGFList and
            // fills gfStatusDt. outCrd is a one-slot key reused for every call.
            var tempInfoGFList = new List<DevSwitchPrmStatusInfo>();
            var gfStatusDt = new Dictionary<Quadro<Guid>, int>();
            Quadro<Guid> outCrd = Quadro<Guid>.Empty;
            var handlerParamsParamUsingRes = new GroupOrElementInfo[1];
            var getImageProps = new GetImageProps(app.GetImageProps);
            #region Делаем результирующую прореженную базу

            // Every later track step needs at least one OK fix. Otherwise only the zone statuses
            // at the end are set.
            if (recCount_lessFiltration > 0)
            {
                if (cancellationToken.IsCancellationRequested) return;
                #region УЧЁТ ТОЧНОСТИ И ИСКАЖЕНИЙ-ВЫБРОСОВ, заполняем crdPosArray и crdsArray

                // Outside an error flag's time window, OK fixes are marked SkipCorrection.
                if (filterAndCorrectSettings.skipCorrectCoordinates)
                {
                    var handlerArrays_err = handlerArrays.err;
                    // Backward walk: each error-flagged record moves the cutoff to its own time
                    // minus the window, so OK fixes later than that cutoff are marked. Before the
                    // first error is met the cutoff is MaxValue and nothing is marked.
                    if (filterAndCorrectSettings.skipCorrectBeforeTime > 0)
                    {
                        DateTime temp_dt = DateTime.MaxValue;
                        var msTime = TimeSpan.FromSeconds(filterAndCorrectSettings.skipCorrectBeforeTime);
                        for (int i = recCount - 1; i >= 0; i--)
                        {
                            if (handlerArrays_err[i])
                                temp_dt = dtArray[i] - msTime;
                            if (crdFilterArray[i] == CrdFiltration.OK && dtArray[i] > temp_dt)
                            {
                                // A fix is left OK only when it has an identification coordinate
                                // and is itself error-flagged.
                                if (crdArrayIV == null || crdArrayIV[i] == Coordinates.Empty || !handlerArrays_err[i])
                                    crdFilterArray[i] = CrdFiltration.SkipCorrection;
                            }
                        }
                    }
                    // Mirror walk forward: after an error record at 12:00:00 with a 30-second
                    // window, OK fixes before 12:00:30 are marked until the next error moves the
                    // cutoff.
                    if (filterAndCorrectSettings.skipCorrectAfterTime > 0)
                    {
                        DateTime temp_dt = DateTime.MinValue;
                        var msTime = TimeSpan.FromSeconds(filterAndCorrectSettings.skipCorrectAfterTime);
                        for (int i = 0; i < recCount; i++)
                        {
                            if (handlerArrays_err[i])
                                temp_dt = dtArray[i] + msTime;
                            if (crdFilterArray[i] == CrdFiltration.OK && dtArray[i] < temp_dt)
                            {
                                if (crdArrayIV == null || crdArrayIV[i] == Coordinates.Empty || !handlerArrays_err[i])
                                    crdFilterArray[i] = CrdFiltration.SkipCorrection;
                            }
                        }
                    }
                }
                // Builds crdPosArray from the final OK marks. Its return value becomes the fix
                // count for this method and for handlerArrays.crdItemsNum.
                handlerArrays.crdItemsNum = recCount_lessFiltration = HandlerArrays.createCrdPosArray(out crdPosArray, recCount_lessFiltration, crdFilterArray);
                if (recCount_lessFiltration > 0)
                {
                    if (cancellationToken.IsCancellationRequested) return;
                    handlerArrays.crdPos = crdPosArray;
                    arrays.crds = crdsArray = new Coordinates[recCount_lessFiltration];
                    for (int crd = 0; crd < crdsArray.Length; crd++) crdsArray[crd] = new Coordinates(); // a class here: each fix gets its own, which the loop below fills
                    // actualAlt is the latest known altitude, and speedRestColRecNumLast is the
                    // next fix slot to fill. speedRestColRecNumFirst is the last slot filled from
                    // a raw fix or the station, and altLoaderInfo is the first slot still waiting
                    // for an altitude, or -1.
                    double actualAlt = 0;
                    int speedRestColRecNumFirst = 0;
                    int speedRestColRecNumLast = 0;
                    int radNaviPos = 0;
                    int altLoaderInfo = -1;

                    // This walk must match the first forward walk exactly, so radNaviPos lands on
                    // the same records that ind1 marked.
                    foreach (var loaderInfo in loaderInfoArray.Where(x => x.udt >= 0))
                    {
                        IList<DeviceRecord> loaderItems = loaderInfo.items;
                        for (int ind = 0, indCount = loaderItems.Count; ind < indCount; ind++, radNaviPos++)
                        {
                            DeviceRecord tmPrm = loaderItems[ind];
                            RecordType deviceRecType = (RecordType)typeInfoArray[radNaviPos];
                            switch (deviceRecType)
                            {
                                // Other kinds are skipped with continue. The for header still
                                // advances radNaviPos, so the index stays aligned.
                                default:
                                    continue;
                                case RecordType.Main:
                                case RecordType.DeviceData:
                                    {
                                        if (crdFilterArray[radNaviPos] != CrdFiltration.OK)
                                            continue;

                                        // A fix without an identification coordinate takes the raw
                                        // latitude and longitude on mobile devices and the
                                        // configured station position otherwise. Its altitude is
                                        // set later from motion records.
                                        if (crdArrayIV == null || crdArrayIV[radNaviPos] == Coordinates.Empty)
                                        {
                                            if (isMobile)
                                            {
                                                var dvMR = (DeviceMainRecord)tmPrm;
                                                crdsArray[speedRestColRecNumLast].longitude = dvMR.Longitude;
                                                crdsArray[speedRestColRecNumLast].latitude = dvMR.Latitude;
                                            }
                                            else
                                            {
                                                crdsArray[speedRestColRecNumLast].longitude = modComSettings.longitude;
                                                crdsArray[speedRestColRecNumLast].latitude = modComSettings.latitude;
                                            }
                                            // Opens the range of fixes waiting for an altitude if
                                            // none is open.
                                            if (altLoaderInfo < 0)
                                                altLoaderInfo = speedRestColRecNumLast;
                                            speedRestColRecNumFirst = speedRestColRecNumLast;
                                        }
                                        else
                                        {
                                            // An identification coordinate is copied whole,
                                            // altitude included, and resets the pending altitude
                                            // range.
                                            crdsArray[speedRestColRecNumLast] = crdArrayIV[radNaviPos];
                                            altLoaderInfo = -1;
                                        }
                                        speedRestColRecNumLast++;
                                    }
                                    continue;
                                // GPUE2 records leave the switch and run the altitude code below.
                                case RecordType.GPUE2:
                                    break;
                            }

                            // On mobile devices only a motion record with a non-null Altitude
                            // updates the value. Stationary devices always use the configured
                            // altitude.
                            if (isMobile)
                            {
                                var dvNR = (DeviceMotionRecord)tmPrm;
                                if (dvNR.Altitude != null)
                                    actualAlt = dvNR.Altitude.Value;
                            }
                            else
                                actualAlt = modComSettings.altitude;

                            // Applies the altitude to every pending fix from the first waiting
                            // slot through the last raw fix, then closes the range.
                            if (altLoaderInfo >= 0)
                            {
                                for (int i = altLoaderInfo; i <= speedRestColRecNumFirst; i++)
                                    crdsArray[i].altitude = actualAlt;
                                altLoaderInfo = -1;
                            }
                        }
                    }
                    // Fixes still waiting at the end take the last known altitude, which is 0 if
                    // no altitude was ever seen.
                    if (altLoaderInfo >= 0)
                    {
                        for (int i = altLoaderInfo; i <= speedRestColRecNumFirst; i++)
                            crdsArray[i].altitude = actualAlt;
                    }
                    if (cancellationToken.IsCancellationRequested) return;

                    #endregion

                    #region ТЕЛЕПОРТАЦИИ

                    // Chooses the distance function from the calculation mode and whether altitude
                    // counts. The same function is used by smoothing, teleport checks, parking
                    // search and distances.
                    IDistanceCalculator distanceCalculator = null;
                    switch (filterAndCorrectSettings.distanceCalculation)
                    {
                        case DistanceCalculation.Fast:
                            if (filterAndCorrectSettings.matchAltitude)
                                distanceCalculator = MathematicExtenders.distanceFastAlt;
                            else
                                distanceCalculator = MathematicExtenders.distanceFast;
                            break;
                        case DistanceCalculation.Best:
                            if (filterAndCorrectSettings.matchAltitude)
                                distanceCalculator = MathematicExtenders.distanceBestAlt;
                            else
                                distanceCalculator = MathematicExtenders.distanceBest;
                            break;
                    }

                    #region ВЫРАВНИВАНИЕ ТРЕКА

                    // Smooths the track. The distance limit is dontAlineTrackDist times 1000 when
                    // dontAlineTrack is set, otherwise double.MaxValue.
                    SmoothByCondition(prmList, calcPrmsSettings.alineTrack,
                        correctByParamsSettings.dontAlineTrack ? correctByParamsSettings.dontAlineTrackDist * 1000 : double.MaxValue,
                        arrays, handlerArrays, distanceCalculator);
                    if (cancellationToken.IsCancellationRequested) return;

                    #endregion

                    #region ОЧИСТКА ТЕЛЕПОРТАЦИОННЫХ СКАЧКОВ по параметрам

                    // Parameter-based teleport cleanup needs at least three fixes, because each
                    // test looks at a window of three consecutive positions.
                    if ((filterAndCorrectSettings.useMaximalAngularVelocity ||
                        filterAndCorrectSettings.useMaximalAcceleration ||
                        filterAndCorrectSettings.useMinimalAcceleration) && recCount_lessFiltration >= 3)
                    {
                        // At most two rounds, each a forward sweep followed by a backward sweep. A
                        // sweep that rejects nothing ends the rounds early.
                        for (int j = 0; j < 2; j++)
                        {
                            // The window holds positions from getNextPos starting before the first
                            // fix. A result at or beyond recCount_lessFiltration means there is no
                            // further position.
                            int posPred = getNextPos(crdFilterArray, handlerArrays, -1);
                            int pos = getNextPos(crdFilterArray, handlerArrays, posPred);
                            int posNext = getNextPos(crdFilterArray, handlerArrays, pos);
                            bool n_flg = true;
                            if (posNext < recCount_lessFiltration)
                            {
                                while (true)
                                {
                                    // getTeleportationFiltrationKind returns OK or the mark to
                                    // give the outlier of the window.
                                    CrdFiltration tmpTele = getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred, pos, posNext, distanceCalculator);
                                    // On OK the window slides one position forward, and the sweep
                                    // ends when no next position exists.
                                    if (tmpTele == CrdFiltration.OK)
                                    {
                                        posPred = pos;
                                        pos = posNext;
                                        posNext = getNextPos(crdFilterArray, handlerArrays, posNext);
                                        if (posNext < recCount_lessFiltration)
                                            continue;
                                        break;
                                    }
                                    // On a failure the sweep tries to find which of the three
                                    // points is the outlier by replacing one point of the window
                                    // and testing again.
                                    n_flg = false;
                                    int oldPos = posNext;
                                    posNext = getNextPos(crdFilterArray, handlerArrays, posNext);
                                    // When nothing follows posNext, the newest point is blamed and
                                    // marked, and the sweep ends.
                                    if (posNext >= recCount_lessFiltration)
                                    {
                                        crdFilterArray[crdPosArray[oldPos]] = tmpTele;
                                        break;
                                    }
                                    // If the window without the old posNext passes, that point was
                                    // the outlier. The mark goes through crdPosArray to its
                                    // record.
                                    if (getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred, pos, posNext, distanceCalculator) == CrdFiltration.OK)
                                        crdFilterArray[crdPosArray[oldPos]] = tmpTele;
                                    else
                                    { // shift left 1 or right 2
                                        // Otherwise the window without the middle point is tested;
                                        // if it passes, the middle point is marked.
                                        int posp1 = pos;
                                        pos = oldPos;
                                        if (getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred, pos, posNext, distanceCalculator) == CrdFiltration.OK)
                                            crdFilterArray[crdPosArray[posp1]] = tmpTele;
                                        else
                                        {
                                            // Otherwise the oldest point is marked and the window
                                            // moves on by one. If it still fails, the sweep steps
                                            // back to the nearest earlier OK position and retests
                                            // from there.
                                            int posPredOld = posPred;
                                            posPred = posp1; // shift right 2
                                            crdFilterArray[crdPosArray[posPredOld]] = tmpTele;
                                            if (getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred, pos, posNext, distanceCalculator) == CrdFiltration.OK)
                                                continue;
                                            // ищем предыдущую годную точку
                                            int prevOk = posPredOld - 1;
                                            // Searches compact positions before the marked point
                                            // for one whose record is still OK.
                                            while (prevOk >= 0 && crdFilterArray[crdPosArray[prevOk]] != CrdFiltration.OK)
                                                prevOk--;
                                            // With no earlier OK point found, the window continues
                                            // from the shifted positions set above.
                                            if (prevOk >= 0)
                                            {
                                                posNext = oldPos;
                                                pos = posp1;
                                                posPred = prevOk;
                                            }
                                        }
                                    }
                                }
                            }
                            // n_flg stays true only when the forward sweep passed every window;
                            // then no further round is needed.
                            if (n_flg)
                                break;

                            if (cancellationToken.IsCancellationRequested) return;

                            // Backward sweep: the same search run from the last fix towards the
                            // first, using getPrevPos. A result below zero means there is no
                            // further position.
                            int posPred1 = getPrevPos(crdFilterArray, handlerArrays, handlerArrays.crdItemsNum);
                            int pos1 = getPrevPos(crdFilterArray, handlerArrays, posPred1);
                            int posNext1 = getPrevPos(crdFilterArray, handlerArrays, pos1);
                            bool n_flg1 = true;
                            if (posNext1 >= 0)
                            {
                                while (true)
                                {
                                    CrdFiltration tmpTele = getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred1, pos1, posNext1, distanceCalculator);
                                    if (tmpTele == CrdFiltration.OK)
                                    {
                                        posPred1 = pos1;
                                        pos1 = posNext1;
                                        posNext1 = getPrevPos(crdFilterArray, handlerArrays, posNext1);
                                        if (posNext1 >= 0)
                                        {
                                            continue;
                                        }
                                        break;
                                    }
                                    // The candidate replacements mirror the forward sweep, and the
                                    // search for a good point now looks at later compact
                                    // positions.
                                    n_flg1 = false;
                                    int oldPos1 = posNext1;
                                    posNext1 = getPrevPos(crdFilterArray, handlerArrays, posNext1);
                                    if (posNext1 < 0)
                                    {
                                        crdFilterArray[crdPosArray[oldPos1]] = tmpTele;
                                        break;
                                    }
                                    if (getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred1, pos1, posNext1, distanceCalculator) == CrdFiltration.OK)
                                        crdFilterArray[crdPosArray[oldPos1]] = tmpTele;
                                    else
                                    { // shift left 2 or right 1
                                        int pos1Old = pos1;
                                        pos1 = oldPos1;
                                        if (getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred1, pos1, posNext1, distanceCalculator) == CrdFiltration.OK)
                                            crdFilterArray[crdPosArray[pos1Old]] = tmpTele;
                                        else
                                        {
                                            int posPred1Old = posPred1;
                                            posPred1 = pos1Old;
                                            crdFilterArray[crdPosArray[posPred1Old]] = tmpTele;
                                            if (getTeleportationFiltrationKind(filterAndCorrectSettings, arrays, handlerArrays, posPred1, pos1, posNext1, distanceCalculator) == CrdFiltration.OK)
                                                continue;
                                            // ищем следующую годную точку
                                            int nextOk = posPred1Old + 1;
                                            while (nextOk < recCount_lessFiltration && crdFilterArray[crdPosArray[nextOk]] != CrdFiltration.OK)
                                                nextOk++;
                                            if (nextOk < recCount_lessFiltration)
                                            {
                                                posNext1 = oldPos1;
                                                pos1 = pos1Old;
                                                posPred1 = nextOk;
                                            }
                                        }
                                    }
                                }
                            }
                            // A backward sweep with no rejection also ends the rounds.
                            if (n_flg1)
                                break;

                            if (cancellationToken.IsCancellationRequested) return;
                        }
                    }

                    int[] newCrdPosArray;
                    // Rebuilds the position map from the marks left by the teleport cleanup.
                    int newRecCount_lessFiltration = HandlerArrays.createCrdPosArray(out newCrdPosArray, recCount_lessFiltration, crdFilterArray);
                    // When every fix was rejected, the coordinate outputs are cleared and the
                    // method returns before the zone statuses are set.
                    if (newRecCount_lessFiltration <= 0)
                    {
                        handlerArrays.crdPos = null;
                        arrays.crds = null;

                        return;
                    }

                    // When fixes were dropped, copies the coordinates of the surviving fixes in
                    // order and replaces the count, the map and the coordinate array together. All
                    // three must stay consistent for the steps below.
                    if (recCount_lessFiltration != newRecCount_lessFiltration)
                    {
                        var tmpCrdsArray = new Coordinates[newRecCount_lessFiltration];
                        int next_pos = 0;
                        for (int pos = 0; pos < recCount_lessFiltration; pos++)
                        {
                            if (crdFilterArray[crdPosArray[pos]] == CrdFiltration.OK)
                            {
                                tmpCrdsArray[next_pos++] = crdsArray[pos];
                            }
                        }
                        handlerArrays.crdItemsNum = recCount_lessFiltration = newRecCount_lessFiltration;
                        handlerArrays.crdPos = crdPosArray = newCrdPosArray;
                        arrays.crds = crdsArray = tmpCrdsArray;
                    }

                    if (cancellationToken.IsCancellationRequested) return;

                    #endregion

                    #endregion

                    #region РАССЧИТЫВАЕМ СКОРОСТИ, КУРС, ПРОЙДЕННЫЙ ПУТЬ

                    bool useExternalSpeedLimit = false;

                    // The default speed limit is 90 unless the designer's Speed expression has
                    // SpeedSettings; then its MaximumLimit and UseExternalBase apply.
                    handlerArrays.defSpeedLimit = 90;
                    if (calcPrmsSettings.designerParamsList != null)
                    {
                        var speedDesignExpr = calcPrmsSettings.designerParamsList.GetCommonExpressionByChildType(CommonChildType.Speed);
                        if (speedDesignExpr != null && speedDesignExpr.Settings is SpeedSettings)
                        {
                            useExternalSpeedLimit = ((SpeedSettings)speedDesignExpr.Settings).UseExternalBase;
                            handlerArrays.defSpeedLimit = (int)((SpeedSettings)speedDesignExpr.Settings).MaximumLimit;
                        }
                    }

                    // Map matching gets the compact coordinate array and the capture setting.
                    if (filterAndCorrectSettings.mapMatching)
                    {
                        MapOperation.MapMatching(app, crdsArray, filterAndCorrectSettings.mapMatchingCapture, cancellationToken);
                    }
                    if (cancellationToken.IsCancellationRequested) return;

                    // When handlerArrays.naviMotions is set it becomes the per-record motion
                    // array, and the parking and stop searches below are skipped. Otherwise a
                    // zeroed array of recCount entries is used.
                    bool received_motion = handlerArrays.naviMotions != null;
                    handlerArrays.motion = !received_motion ? new byte[recCount] : handlerArrays.naviMotions;
                    // One value per fix. This method allocates it but does not fill it.
                    handlerArrays.ground = new double[recCount_lessFiltration];

                    // Parking search runs only when no motion array was supplied.
                    if (!received_motion)
                    {
                        SearchParks(filterAndCorrectSettings, arrays,
                            handlerArrays, distanceCalculator, cancellationToken);
                    }
                    if (cancellationToken.IsCancellationRequested) return;
                    // With motionOnly, the method ends after the parking search; speeds, geofences
                    // and zone statuses are not computed.
                    if (motionOnly)
                        return;

                    // MarkStops also runs only when no motion array was supplied.
                    if (!received_motion)
                    {
                        MarkStops(prmList, calcPrmsSettings.registerMovement,
                            arrays, handlerArrays);
                    }
                    if (cancellationToken.IsCancellationRequested) return;

                    // The optional map lookups each get the compact coordinates and store their
                    // result in handlerArrays.
                    if (useExternalSpeedLimit)
                    {
                        handlerArrays.speedLimit = MapOperation.GetArraySpeedLimit(app, crdsArray,
                            filterAndCorrectSettings.mapMatchingCapture, handlerArrays.defSpeedLimit, cancellationToken);
                    }
                    if (cancellationToken.IsCancellationRequested) return;

                    if (arrays.searchStreets)
                    {
                        handlerArrays.streets = MapOperation.ReportStreets(app, crdsArray, filterAndCorrectSettings.mapMatchingCapture, cancellationToken);
                    }
                    if (cancellationToken.IsCancellationRequested) return;
                    if (arrays.searchPlaton)
                    {
                        handlerArrays.platon = MapOperation.ReportPlaton(app, crdsArray, filterAndCorrectSettings.mapMatchingCapture, cancellationToken);
                    }
                    if (cancellationToken.IsCancellationRequested) return;

                    // The interval and distance arrays have one extra slot and start at index 1,
                    // so slot 0 stays zero. The distance at a fix is the distance from the fix
                    // before it.
                    var crdIntArray = handlerArrays.crdInt = new TimeSpan[recCount_lessFiltration + 1];
                    double[] dArray;
                    var distancesToArray = handlerArrays.dist = new double[recCount_lessFiltration + 1];
                    var courseArray = handlerArrays.course = new double[recCount_lessFiltration];
                    var speedArray = handlerArrays.speed = new double[recCount_lessFiltration];
                    var vSpeedArray = handlerArrays.vSpeed = new double[recCount_lessFiltration];

                    // cfrpc is the first fix from which the device moved, or -1. tm_lng carries
                    // the last course and starts at 90. chRecNum_old is always chRecNum - 1.
                    int cfrpc = -1;
                    double tm_lng = 90;
                    int chRecNum_old = 0;
                    for (int chRecNum = 1; chRecNum < recCount_lessFiltration; chRecNum++)
                    {
                        // Time between the two fixes, taken from their records through
                        // crdPosArray.
                        crdIntArray[chRecNum] = dtArray[crdPosArray[chRecNum]] - dtArray[crdPosArray[chRecNum_old]];
                        distancesToArray[chRecNum] = distanceCalculator(crdsArray[chRecNum_old], crdsArray[chRecNum]);
                        // The course is updated only when the fix moved, so stationary steps keep
                        // the previous course.
                        if (distancesToArray[chRecNum] > 0)
                        {
                            // Turns the angle from GetDegree, in radians, into degrees with 450
                            // minus the angle, wrapped below 360. An angle of 0 gives 90, and π/2
                            // gives 360, which wraps to 0.
                            tm_lng = 450 - MathematicExtenders.GetDegree(crdsArray[chRecNum_old], crdsArray[chRecNum]) * 180 / Math.PI;
                            if (tm_lng >= 360) tm_lng -= 360;
                            if (cfrpc < 0) cfrpc = chRecNum_old;
                        }
                        courseArray[chRecNum_old] = tm_lng;
                        // The value is distance divided by hours, then by 1000. A distance of 500
                        // over 60 seconds gives 500 / (1/60) / 1000 = 30.
                        speedArray[chRecNum_old] = (distancesToArray[chRecNum] / crdIntArray[chRecNum].TotalHours) / 1000;
                        // Vertical speed is the altitude change per second: from 120 to 130 over
                        // 20 seconds gives 0.5.
                        vSpeedArray[chRecNum_old] = (crdsArray[chRecNum].altitude - crdsArray[chRecNum_old].altitude) /
                            crdIntArray[chRecNum].TotalSeconds;
                        chRecNum_old++;
                    }
                    // Fixes before the first movement get the course of the first moving step
                    // instead of the initial 90.
                    if (cfrpc >= 0)
                    {
                        tm_lng = courseArray[cfrpc];
                        for (int prjf = 0; prjf < cfrpc; prjf++)
                            courseArray[prjf] = tm_lng;
                    }
                    // The last fix has no following segment, so it copies course, speed and
                    // vertical speed from the fix before it. A single fix keeps zeros.
                    if (recCount_lessFiltration >= 2)
                    {
                        courseArray[recCount_lessFiltration - 1] = courseArray[recCount_lessFiltration - 2];
                        speedArray[recCount_lessFiltration - 1] = speedArray[recCount_lessFiltration - 2];
                        vSpeedArray[recCount_lessFiltration - 1] = vSpeedArray[recCount_lessFiltration - 2];
                    }

                    if (cancellationToken.IsCancellationRequested) return;
                    applicationFlagsControl(filterAndCorrectSettings, arrays, handlerArrays);

                    if (cancellationToken.IsCancellationRequested) return;

                    // The last record's motion state is copied from the one before it.
                    if (recCount >= 2)
                    {
                        handlerArrays.motion[recCount - 1] = handlerArrays.motion[recCount - 2];
                    }

                    // Expands the track from one entry per fix to one per record, with a running
                    // distance in arrays.run.
                    var rxLineArray = new Coordinates[recCount];
                    dArray = arrays.run = new double[recCount];

                    var rxLine = crdsArray[0];
                    double run = distancesToArray[0];
                    // Records up to and including the first fix take its coordinate and distance;
                    // distancesToArray[0] is always zero.
                    for (int i = 0, len = crdPosArray[0]; i <= len; i++)
                    {
                        rxLineArray[i] = rxLine;
                        dArray[i] = run;
                    }
                    {
                        int bpp = 0;
                        // Each fix adds its segment distance. The two mediana helpers fill the
                        // records between consecutive fixes from the two ends.
                        for (int i = 1; i < recCount_lessFiltration; i++)
                        {
                            run += distancesToArray[i];
                            rxLineArray[crdPosArray[i]] = crdsArray[i];
                            dArray[crdPosArray[i]] = run;
                            ArrayOperations.coordinatesMediana(rxLineArray, crdPosArray[bpp], crdPosArray[i], arrays, false);
                            ArrayOperations.doubleMediana(dArray, crdPosArray[bpp], crdPosArray[i], arrays, false);
                            bpp++;
                        }
                        rxLine = crdsArray[recCount_lessFiltration - 1];
                        // Records after the last fix repeat its coordinate and total distance.
                        for (int kpp = crdPosArray[recCount_lessFiltration - 1] + 1; kpp < recCount; kpp++)
                        {
                            rxLineArray[kpp] = rxLine;
                            dArray[kpp] = run;
                        }
                    }

                    // From here crdsArray is indexed by record, not by fix. The geofence code
                    // below reaches fixes through crdsArray[crdPosArray[...]].
                    arrays.crds = crdsArray = rxLineArray;

                    if (cancellationToken.IsCancellationRequested) return;

                    #endregion

                    #region РАСЧЕТ ПОПАДАНИЙ В ГЕОЗОНЫ

                    IList<GroupOrElementInfo[]> gfArrays = null;
                    IList<bool> gfAreas = null;
                    IList<bool> gfByProperty = null;
                    IList<string> gfPropertyNames = null;

                    // All four geofence lists come from the same container. gfArrays being null
                    // skips the whole search.
                    if (arrays.computeInfo.initInfo.geoFenceArrays != null)
                    {
                        gfArrays = arrays.computeInfo.initInfo.geoFenceArrays.geoFences;
                        gfAreas = arrays.computeInfo.initInfo.geoFenceArrays.asAreas;
                        gfByProperty = arrays.computeInfo.initInfo.geoFenceArrays.byProperty;
                        gfPropertyNames = arrays.computeInfo.initInfo.geoFenceArrays.propertyNames;
                    }

                    if (gfArrays != null)
                    {
                        var sw = new Stopwatch();
                        sw.Start();
                        Guid[,] fenceResult;
                        int[,] fenceHitType;
                        BitArray[] outOfGfArray;
                        GroupOrElementInfo[,] gfRawGroups;
                        // Allocates the per-record result tables and returns one slot count per
                        // geofence group. A group's slots occupy columns offset to offset + slot
                        // count - 1 of fenceResult, fenceHitType and gfRawGroups.
                        int[] gfRawLengthArray = DataArrays.createGeoFenceArray(out fenceResult, out fenceHitType, out outOfGfArray, out gfRawGroups, recCount, arrays.computeInfo.initInfo.geoFenceArrays.supportOverlays);
                        // Route results and their change bits have five fixed slots, indexed by
                        // group.
                        Guid[][] gfRoutes = new Guid[5][];
                        BitArray[] outOfGfRouteArray = new BitArray[5];
                        // Bounding box of the whole expanded track, used to drop fences that
                        // cannot be hit.
                        var ivbool = crdsArray[0];
                        var minCoord = ivbool;
                        var maxCoord = ivbool;
                        int ind;
                        for (ind = 1; ind < recCount; ind++)
                        {
                            ivbool = crdsArray[ind];

                            if (minCoord.longitude > ivbool.longitude) minCoord.longitude = ivbool.longitude;
                            if (minCoord.latitude > ivbool.latitude) minCoord.latitude = ivbool.latitude;
                            if (minCoord.altitude > ivbool.altitude) minCoord.altitude = ivbool.altitude;

                            if (maxCoord.longitude < ivbool.longitude) maxCoord.longitude = ivbool.longitude;
                            if (maxCoord.latitude < ivbool.latitude) maxCoord.latitude = ivbool.latitude;
                            if (maxCoord.altitude < ivbool.altitude) maxCoord.altitude = ivbool.altitude;
                        }
                        var pdata = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;
                        // With the Near address priority the box is widened on every side by
                        // ABaseThreshold, converted to degrees at the box corners.
                        if (pdata.modComSettings.ADisplayPriority == AddressDisplayPriority.Near)
                        {
                            var dist = pdata.modComSettings.ABaseThreshold;
                            minCoord = minCoord - MathematicExtenders.GetDegree(dist, minCoord);
                            maxCoord = maxCoord + MathematicExtenders.GetDegree(dist, maxCoord);
                        }

                        // The tree bounds start inverted, so the first kept fence sets both
                        // corners.
                        var minCoordTree = new Coordinates(180, 90, 0);
                        var maxCoordTree = new Coordinates(-180, -90, 0);
                        int radPos = 0;
                        int offset = 0;
                        // Runs once per group. offset advances by the group's slot count even when
                        // the group is empty, so later groups keep their columns.
                        for (; radPos < gfRawLengthArray.Length; radPos++)
                        {
                            int lenFences = gfRawLengthArray[radPos];
                            var gf = gfArrays[radPos];
                            if (gf != null)
                            {
                                var gfList = new List<ElementNode>(gf.Length);
                                for (int ind2 = 0, ind2Count = gf.Length; ind2 < ind2Count; ind2++)
                                {
                                    #region AG Geozones

                                    var gfNode = (ElementNode)gf[ind2];

                                    // Drops fences whose cached bounding box lies wholly outside
                                    // the track box. Only latitude and longitude are compared.
                                    if (gfNode.geoCache.MaxCoord.latitude < minCoord.latitude ||
                                        gfNode.geoCache.MinCoord.latitude > maxCoord.latitude ||
                                        gfNode.geoCache.MaxCoord.longitude < minCoord.longitude ||
                                        gfNode.geoCache.MinCoord.longitude > maxCoord.longitude)
                                        continue;

                                    gfList.Add(gfNode);

                                    if (minCoordTree.longitude > gfNode.geoCache.MinCoord.longitude)
                                        minCoordTree.longitude = gfNode.geoCache.MinCoord.longitude;
                                    if (minCoordTree.latitude > gfNode.geoCache.MinCoord.latitude)
                                        minCoordTree.latitude = gfNode.geoCache.MinCoord.latitude;

                                    if (maxCoordTree.longitude < gfNode.geoCache.MaxCoord.longitude)
                                        maxCoordTree.longitude = gfNode.geoCache.MaxCoord.longitude;
                                    if (maxCoordTree.latitude < gfNode.geoCache.MaxCoord.latitude)
                                        maxCoordTree.latitude = gfNode.geoCache.MaxCoord.latitude;

                                    if (cancellationToken.IsCancellationRequested)
                                        return;

                                    #endregion
                                }
                                var gfRadPos = gfList.ToArray();
                                if (gfList.Any())
                                {
                                    int gfCount = gfList.Count;
                                    // The quad tree covers exactly the kept fences. With Near
                                    // priority it is also kept in pdata.quadTreeList for later
                                    // use.
                                    var targetGeoFenceTree = new QuadTreeGeoFence<ElementNode>(minCoordTree, maxCoordTree);
                                    if (pdata.modComSettings.ADisplayPriority == AddressDisplayPriority.Near)
                                        pdata.quadTreeList.Add(targetGeoFenceTree);
                                    int concurrencyLevel = 1;
                                    if (allowMultithreading)
                                        concurrencyLevel = MaxDegreeOfParallelism.FindIntersectGeofence;
                                    // Holds per-fence results from findElements, which fill it
                                    // from several threads when multithreading is on. Its
                                    // concurrency level follows that setting.
                                    var intersectResults = new ConcurrentDictionary<Guid, Dictionary<string, PropertyTableItem[]>>(concurrencyLevel, gfCount);
                                    for (int ind2 = 0; ind2 < gfCount; ind2++)
                                    {
                                        targetGeoFenceTree.Insert(new QuadTreeElem<ElementNode>(
                                            gfRadPos[ind2], gfRadPos[ind2].geoCache.MinCoord, gfRadPos[ind2].geoCache.MaxCoord));
                                        if (cancellationToken.IsCancellationRequested)
                                            return;
                                    }

                                    #region Формирование расширяющей свойства шаблонов геозон

                                    // Templates extend fence properties when this group is set to
                                    // come from a device property. A List property is cut to the
                                    // track's time span, and a Complex property uses the supplied
                                    // correction values.
                                    PropertyTableItem[] geoFenceTemplates = null;
                                    if (gfByProperty != null)
                                    {
                                        if (radPos < gfByProperty.Count && gfPropertyNames != null)
                                        {
                                            if (radPos < gfPropertyNames.Count && gfByProperty[radPos])
                                            {
                                                var gfpi = gfPropertyNames[radPos];
                                                if (!string.IsNullOrEmpty(gfpi))
                                                {
                                                    var gfpa = new[] { new RegistryProperty(gfpi) };
                                                    // Reads the property named for this group from the
                                                    // device's table, from the registry entry
                                                    // arrays.computeInfo.guid.
                                                    app.PropertiesRegistry.GetPropsTable(ElementType.Device, arrays.computeInfo.guid, true, gfpa, false);
                                                    if (gfpa[0].value is PropertyTable gfpt)
                                                    {
                                                        switch (gfpt.type)
                                                        {
                                                            case PropType.List:
                                                                geoFenceTemplates = PropertyTableItem.GetCroppedItemsAsArrayOfGuid(gfpt.Entries, dtArray[0], dtArray[recCount - 1]);
                                                                break;
                                                            case PropType.Complex:
                                                                geoFenceTemplates = CorrectionValues?.ToArray();
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (cancellationToken.IsCancellationRequested)
                                        return;

                                    #endregion

                                    #region Поиск пересечений с геозонами

                                    var timeZoneInfo = arrays.computeInfo.initInfo.timeZoneInfo;
                                    // A departure shorter than this distance or this time does not
                                    // end a fence visit.
                                    double departuresMaxDistance = filterAndCorrectSettings.departuresMaxDistance;
                                    TimeSpan departuresMaxDuration = TimeSpan.FromSeconds(filterAndCorrectSettings.departuresMaxDuration);
                                    // Per fix: the fences hit, and a parallel list of flags
                                    // returned by findElements. Both lists are trimmed together
                                    // below.
                                    var intersectAr = new List<ElementNode>[recCount_lessFiltration];
                                    var ig_gfTemporaly = new List<bool>[recCount_lessFiltration];
                                    // Three registry properties passed to findElements. The second
                                    // key is also used below to read a fence's minimum visit time
                                    // from intersectResults.
                                    var mopropInfo1 = new RegistryProperty(EncodedStrings.Decode("/DM.", 58486));
                                    var mopropInfo2 = new RegistryProperty(EncodedStrings.Decode("iRF]],", 60704));
                                    var mopropInfo3 = new RegistryProperty(EncodedStrings.Decode("W(W", 59539));
                                    var moPropInfoArray = new[] { mopropInfo1, mopropInfo2, mopropInfo3 };
                                    var listTempNodes = new Stack<QuadTreeNode<ElementNode>>();
                                    // The first fix is tested as a zero-length segment from itself
                                    // to itself.
                                    intersectAr[0] =
                                        findElements(
                                            app, targetGeoFenceTree, intersectResults,
                                            crdsArray[crdPosArray[0]],
                                            crdsArray[crdPosArray[0]],
                                            distancesToArray[0],
                                            dtArray[crdPosArray[0]],
                                            lenFences, timeZoneInfo, geoFenceTemplates,
                                            out ig_gfTemporaly[0], moPropInfoArray, listTempNodes);
                                    if (recCount_lessFiltration > 1)
                                    {
                                        if (allowMultithreading)
                                        {
                                            // Splits fixes 1 to n-1 into ranges of 100. Each range
                                            // tests segments from fix ri to fix ri+1 and writes
                                            // only its own slots of intersectAr and
                                            // ig_gfTemporaly.
                                            var tuples = Partitioner.Create(0, recCount_lessFiltration - 1, 100);
                                            int fence_c = MaxDegreeOfParallelism.FindIntersectGeofence;
                                            Parallel.ForEach(
                                                tuples,
                                                new ParallelOptions { MaxDegreeOfParallelism = fence_c },
                                                (range, loopState) =>
                                                {
                                                    // Each worker builds its own property array and node
                                                    // stack instead of using the shared ones from the
                                                    // sequential path, so concurrent calls never share
                                                    // these objects.
                                                    var rangePropInfoArray = new[]
                                                    {
                                                        new RegistryProperty(EncodedStrings.Decode("/DM.", 58486)),
                                                        new RegistryProperty(EncodedStrings.Decode("iRF]],", 60704)),
                                                        new RegistryProperty(EncodedStrings.Decode("W(W", 59539))
                                                    };
                                                    var rangeTempNodes = new Stack<QuadTreeNode<ElementNode>>();
                                                    for (int ri = range.Item1; ri < range.Item2; ri++)
                                                    {
                                                        int rWithin = crdPosArray[ri + 1];
                                                        intersectAr[ri + 1] =
                                                            findElements(
                                                                app, targetGeoFenceTree, intersectResults,
                                                                crdsArray[crdPosArray[ri]], crdsArray[rWithin],
                                                                distancesToArray[ri + 1], dtArray[rWithin],
                                                                lenFences, timeZoneInfo, geoFenceTemplates,
                                                                out ig_gfTemporaly[ri + 1], rangePropInfoArray, rangeTempNodes);

                                                        // Cancellation stops the parallel loop. The check
                                                        // after it then returns.
                                                        if (cancellationToken.IsCancellationRequested)
                                                        {
                                                            loopState.Stop();
                                                            return;
                                                        }
                                                    }
                                                });
                                        }
                                        else
                                        {
                                            // The sequential path carries the previous fix
                                            // coordinate forward as the segment start.
                                            Coordinates ivaCrd = crdsArray[crdPosArray[0]];
                                            Coordinates ivbCrd = crdsArray[crdPosArray[1]];
                                            for (int i = 0; i < recCount_lessFiltration - 1; i++)
                                            {
                                                int within = crdPosArray[i + 1];
                                                ivbCrd = crdsArray[within];
                                                intersectAr[i + 1] =
                                                    findElements(
                                                        app, targetGeoFenceTree, intersectResults,
                                                        ivaCrd, ivbCrd,
                                                        distancesToArray[i + 1], dtArray[within],
                                                        lenFences, timeZoneInfo, geoFenceTemplates,
                                                        out ig_gfTemporaly[i + 1], moPropInfoArray, listTempNodes);
                                                ivaCrd = ivbCrd;

                                                if (cancellationToken.IsCancellationRequested)
                                                    return;
                                            }
                                        }
                                    }
                                    if (cancellationToken.IsCancellationRequested)
                                        return;

                                    #endregion

                                    #region Вывод ИТОГА

                                    // A fence flagged in ig_gfTemporaly is dropped at a fix when
                                    // the already trimmed list of the previous fix still holds it.
                                    var apprIntersectAr = intersectAr[0];

                                    for (int i = 1; i < intersectAr.Length; i++)
                                    {
                                        var tmpInter = intersectAr[i];
                                        for (int ind2 = tmpInter.Count - 1; ind2 >= 0; ind2--)
                                        {
                                            if (ig_gfTemporaly[i][ind2] && apprIntersectAr.Contains(tmpInter[ind2]))
                                            {
                                                tmpInter.RemoveAt(ind2);
                                                ig_gfTemporaly[i].RemoveAt(ind2);
                                            }
                                        }
                                        apprIntersectAr = tmpInter;
                                    }

                                    // Single-slot groups keep at most one fence per fix. Only
                                    // lists of exactly two are reduced; longer lists are left as
                                    // they are.
                                    if (lenFences == 1)
                                    {
                                        apprIntersectAr = intersectAr[0];
                                        if (apprIntersectAr.Count == 2)
                                        {
                                            // At the first fix the fence whose Name sorts later is
                                            // kept. With "B" and "A", Compare gives a positive
                                            // result, so "A" is removed; on a tie the second fence
                                            // stays.
                                            if (string.Compare(apprIntersectAr[0].Name, apprIntersectAr[1].Name) > 0)
                                            {
                                                apprIntersectAr.RemoveAt(1);
                                                ig_gfTemporaly[0].RemoveAt(1);
                                            }
                                            else
                                            {
                                                apprIntersectAr.RemoveAt(0);
                                                ig_gfTemporaly[0].RemoveAt(0);
                                            }
                                        }
                                        for (int tprji = 1; tprji < intersectAr.Length; tprji++)
                                        {
                                            var tmpIA = intersectAr[tprji];
                                            if (tmpIA.Count == 2)
                                            {
                                                // Later fixes prefer continuity: the fence kept at
                                                // the previous fix wins when it is one of the two.
                                                // Otherwise the same name rule applies.
                                                bool list_of_geofences = apprIntersectAr.Count == 1;
                                                if (list_of_geofences && (apprIntersectAr[0].GUID == tmpIA[0].GUID))
                                                {
                                                    tmpIA.RemoveAt(1);
                                                    ig_gfTemporaly[tprji].RemoveAt(1);
                                                }
                                                else if (list_of_geofences && (apprIntersectAr[0].GUID == tmpIA[1].GUID))
                                                {
                                                    tmpIA.RemoveAt(0);
                                                    ig_gfTemporaly[tprji].RemoveAt(0);
                                                }
                                                else if (string.Compare(tmpIA[0].Name, tmpIA[1].Name) > 0)
                                                {
                                                    tmpIA.RemoveAt(1);
                                                    ig_gfTemporaly[tprji].RemoveAt(1);
                                                }
                                                else
                                                {
                                                    tmpIA.RemoveAt(0);
                                                    ig_gfTemporaly[tprji].RemoveAt(0);
                                                }
                                            }

                                            apprIntersectAr = tmpIA;
                                        }
                                    }

                                    // One visit record per fence, with start and end as fix
                                    // indexes. An end of -1 means the visit is still open.
                                    var nodeHits = new Dictionary<Guid, ElementHits>(gfCount);
                                    var apprIntersectArFirst = intersectAr[0];
                                    foreach (var apprIntersectArNode in apprIntersectArFirst)
                                    {
                                        nodeHits.Add(apprIntersectArNode.GUID, new ElementHits(0, -1, apprIntersectArNode));
                                    }

                                    for (int i = 1; i < intersectAr.Length; i++)
                                    {
                                        var apprIntersectAr1 = intersectAr[i];
                                        foreach (var tempNode in apprIntersectAr1)
                                        {
                                            // Only fences that were not hit at the previous fix
                                            // are entries; fences seen again continue their visit.
                                            if (!apprIntersectArFirst.Contains(tempNode))
                                            {
                                                if (!nodeHits.ContainsKey(tempNode.GUID))
                                                {
                                                    nodeHits.Add(tempNode.GUID, new ElementHits(i, -1, tempNode));
                                                }
                                                else
                                                {
                                                    // Re-entry of a fence seen before: the gap since its
                                                    // last exit decides between continuing the old visit
                                                    // and closing it.
                                                    var nodeHit = nodeHits[tempNode.GUID];
                                                    var nodeDt = dtArray[crdPosArray[nodeHit.end]];
                                                    var tempDt = dtArray[crdPosArray[i]];
                                                    var nodeDist = dArray[crdPosArray[nodeHit.end]];
                                                    // If either the distance or the time since the exit
                                                    // is under its threshold, the exit is ignored. With
                                                    // 200 and 120 seconds, leaving for 150 over 10
                                                    // minutes still joins the visits.
                                                    if (dArray[crdPosArray[i]] - nodeDist < departuresMaxDistance ||
                                                        tempDt - nodeDt < departuresMaxDuration)
                                                    {
                                                        nodeHit.end = -1;
                                                    }
                                                    else
                                                    {
                                                        var nodeStart = dtArray[crdPosArray[nodeHit.start]];

                                                        double ppp = 0;
                                                        // The fence's minimum visit time comes from the
                                                        // second property in intersectResults, taken as a
                                                        // decimal value current at the exit time. It stays 0
                                                        // when missing.
                                                        if (intersectResults[tempNode.GUID].TryGetValue(EncodedStrings.Decode("iRF]],", 60704), out var nodeVal))
                                                        {
                                                            var nodeValCurrent = PropertyTableItem.GetCurrentValue(nodeVal, nodeDt);
                                                            if (nodeValCurrent != null)
                                                            {
                                                                ppp = decimal.ToDouble((decimal)nodeValCurrent);
                                                            }
                                                        }

                                                        // The visit counts when it lasted at least the
                                                        // minimum minus half a second. With 60, a visit of
                                                        // 59.6 seconds passes; with no value, even a
                                                        // single-fix visit passes.
                                                        if ((nodeDt - nodeStart) >= TimeSpan.FromSeconds(ppp - .5))
                                                        {
                                                            // Passes the closed visit to findTiles together with
                                                            // the result tables, which the steps below read
                                                            // back.
                                                            findTiles(app, tempNode, fenceResult, fenceHitType, gfRawGroups,
                                                                dtArray, nodeHit.start, nodeHit.end,
                                                                crdPosArray, offset, lenFences, recCount_lessFiltration, intersectResults);
                                                        }
                                                        // The re-entry starts a new open visit at this fix.
                                                        nodeHit.start = i;
                                                        nodeHit.end = -1;
                                                    }
                                                }
                                            }
                                        }

                                        // Fences hit at the previous fix but not at this one get
                                        // their visit end set to the previous fix.
                                        foreach (var tempNode in apprIntersectArFirst)
                                        {
                                            if (!apprIntersectAr1.Contains(tempNode))
                                            {
                                                nodeHits[tempNode.GUID].end = i - 1;
                                            }
                                        }

                                        apprIntersectArFirst = apprIntersectAr1;

                                        if (cancellationToken.IsCancellationRequested)
                                            return;
                                    }

                                    // Visits still open at the end are closed at the last fix,
                                    // then pass the same minimum-time test.
                                    foreach (var apprIntersectArNode in nodeHits)
                                    {
                                        var nodeHit = apprIntersectArNode.Value;
                                        if (nodeHit.end == -1)
                                        {
                                            nodeHit.end = recCount_lessFiltration - 1;
                                        }

                                        var tempDt = dtArray[crdPosArray[nodeHit.start]];
                                        var nodeDt = dtArray[crdPosArray[nodeHit.end]];

                                        double ppp = 0;
                                        if (intersectResults[apprIntersectArNode.Key].TryGetValue(EncodedStrings.Decode("iRF]],", 60704), out var nodeVal))
                                        {
                                            var nodeValCurrent = PropertyTableItem.GetCurrentValue(nodeVal, nodeDt);
                                            if (nodeValCurrent != null)
                                            {
                                                ppp = decimal.ToDouble((decimal)nodeValCurrent);
                                            }
                                        }

                                        if ((nodeDt - tempDt) >= TimeSpan.FromSeconds(ppp - .5))
                                        {
                                            findTiles(app, nodeHit.node, fenceResult, fenceHitType, gfRawGroups,
                                                dtArray, nodeHit.start, nodeHit.end,
                                                crdPosArray, offset, lenFences, recCount_lessFiltration, intersectResults);
                                        }
                                    }

                                    // Records whose first slot is set are ordered with fastSort,
                                    // in multi-slot groups only.
                                    if (lenFences > 1)
                                    {
                                        for (int dt = 0; dt < recCount; dt++)
                                        {
                                            if (fenceResult[offset, dt] != Guid.Empty)
                                            {
                                                fastSort(fenceResult, fenceHitType, gfRawGroups, offset, lenFences, dt);
                                            }
                                        }
                                    }

                                    var impInd = new GroupOrElementInfo[4];
                                    if (cancellationToken.IsCancellationRequested)
                                        return;

                                    // Registers a status for every occupied slot of each fix
                                    // record, stopping at the first empty slot.
                                    for (int pos = 0; pos < recCount_lessFiltration; pos++)
                                    {
                                        int dt = crdPosArray[pos];
                                        if (fenceResult[offset, dt] == Guid.Empty)
                                            continue;

                                        int apprIntersectArCount = 0;
                                        for (int temporalyCounterFence = 0; temporalyCounterFence < lenFences; temporalyCounterFence++)
                                        {
                                            outCrd.q1 = fenceResult[offset + temporalyCounterFence, dt];
                                            if (outCrd.q1.Equals(Guid.Empty))
                                                break;
                                            handlerParamsParamUsingRes[0] = gfRawGroups[offset + temporalyCounterFence, dt];
                                            AddElementsStatus(app, getImageProps,
                                            outCrd, tempInfoGFList,
                                            gfStatusDt, handlerParamsParamUsingRes,
                                            ElementType.DirectZone, StatusesDefinedType.Full);
                                            ++apprIntersectArCount;
                                        }

                                        // When overlays exist, the first four slots also form one
                                        // combined key with its own status.
                                        if (apprIntersectArCount > 1)
                                        {
                                            old_crd_loc.q1 = fenceResult[offset, dt];
                                            impInd[0] = gfRawGroups[offset, dt];
                                            old_crd_loc.q2 = fenceResult[offset + 1, dt];
                                            impInd[1] = gfRawGroups[offset + 1, dt];
                                            old_crd_loc.q3 = fenceResult[offset + 2, dt];
                                            impInd[2] = gfRawGroups[offset + 2, dt];
                                            old_crd_loc.q4 = fenceResult[offset + 3, dt];
                                            impInd[3] = gfRawGroups[offset + 3, dt];

                                            AddElementsStatus(app, getImageProps,
                                                old_crd_loc, tempInfoGFList,
                                                gfStatusDt, impInd,
                                                ElementType.DirectZone, StatusesDefinedType.Full);
                                        }
                                    }

                                    if (cancellationToken.IsCancellationRequested) return;

                                    #endregion

                                    #region Обработка областей

                                    // Обработка areas
                                    if (gfAreas != null && gfAreas[radPos] && calcPrmsSettings.designerParamsList != null)
                                    {
                                        // Area groups are post-processed on a copy of their first
                                        // slot only, using the ignore thresholds from the
                                        // designer's Fields settings.
                                        if (calcPrmsSettings.designerParamsList.GetCommonExpressionByChildType(CommonChildType.Fields)?.Settings is FieldsSettings fieldsSettings)
                                        {
                                            double arrivalMaxDistance = fieldsSettings.IgnoreArrivalsWithDistance;
                                            TimeSpan arrivalMaxDuration = TimeSpan.FromSeconds(fieldsSettings.IgnoreArrivalsWithDuration);
                                            double departureMaxDistance = fieldsSettings.IgnoreDeparturesWithDistance;
                                            TimeSpan departureMaxDuration = TimeSpan.FromSeconds(fieldsSettings.IgnoreDeparturesWithDuration);
                                            // Works on copies so that the passes below can compare
                                            // against the original hits still in fenceResult.
                                            var fenceResults = new Guid[recCount];
                                            var fenceHitTypes = new int[recCount];
                                            for (int i = 0; i < recCount; i++)
                                            {
                                                fenceResults[i] = fenceResult[offset, i];
                                                fenceHitTypes[i] = fenceHitType[offset, i];
                                            }

                                            #region Вход-Выход
                                            // Вход
                                            int start = -1;
                                            Guid startGuid = Guid.Empty;
                                            // Entry pass: each run of fixes with the same fence is
                                            // erased over its whole record range when its distance
                                            // or its duration is under the arrival threshold. With
                                            // 100 and 60 seconds, a run covering 80 in 5 minutes
                                            // is erased.
                                            for (int posInd = 0; posInd < recCount_lessFiltration; posInd++)
                                            {
                                                Guid iguid = fenceResults[crdPosArray[posInd]];
                                                if (startGuid != iguid && start >= 0)
                                                {
                                                    var st = crdPosArray[start];
                                                    var end = crdPosArray[posInd - 1];
                                                    if (dArray[end] - dArray[st] < arrivalMaxDistance ||
                                                        dtArray[end] - dtArray[st] < arrivalMaxDuration)
                                                    {
                                                        for (int fence = st; fence <= end; fence++)
                                                        {
                                                            fenceResults[fence] = Guid.Empty;
                                                            fenceHitTypes[fence] = 0;
                                                        }
                                                    }
                                                    start = -1;
                                                }

                                                if (iguid != Guid.Empty && start < 0)
                                                {
                                                    start = posInd;
                                                    startGuid = iguid;
                                                }
                                            }
                                            // The run still open at the last fix gets the same
                                            // test.
                                            if (start >= 0)
                                            {
                                                var st = crdPosArray[start];
                                                var end = crdPosArray[recCount_lessFiltration - 1];
                                                if (dArray[end] - dArray[st] < arrivalMaxDistance ||
                                                    dtArray[end] - dtArray[st] < arrivalMaxDuration)
                                                {
                                                    for (int fence = st; fence <= end; fence++)
                                                    {
                                                        fenceResults[fence] = Guid.Empty;
                                                        fenceHitTypes[fence] = 0;
                                                    }
                                                }
                                            }
                                            // Восстановление границ по исходным попаданиям
                                            int gapStart = -1;
                                            Guid prevGuid = Guid.Empty;
                                            Guid gapGuid = Guid.Empty;
                                            // Restore pass: when a fence resumes after a gap of
                                            // empty fixes, records are refilled wherever the
                                            // original hits had a fence, so the edges follow the
                                            // raw hits again.
                                            for (int posInd = 0; posInd < recCount_lessFiltration; posInd++)
                                            {
                                                Guid iguid = fenceResults[crdPosArray[posInd]];
                                                if (prevGuid == Guid.Empty && iguid != Guid.Empty)
                                                {
                                                    // Resuming with the same fence as before the gap
                                                    // restores it across the gap, with the hit type of
                                                    // the record where the gap began.
                                                    if (gapGuid == iguid)
                                                    {
                                                        var st = crdPosArray[gapStart];
                                                        var end = crdPosArray[posInd];
                                                        var endType = fenceHitType[offset, st];
                                                        for (int fence = st; fence <= end; fence++)
                                                        {
                                                            if (fenceResult[offset, fence] == gapGuid)
                                                            {
                                                                fenceResults[fence] = gapGuid;
                                                                fenceHitTypes[fence] = endType;
                                                            }
                                                        }
                                                    }
                                                    else if (gapStart >= 0)
                                                    {
                                                        // Resuming with another fence extends it backwards
                                                        // over records that originally held it, then extends
                                                        // the earlier fence forwards up to that point.
                                                        var st = crdPosArray[gapStart];
                                                        var end = crdPosArray[posInd];
                                                        var endType = fenceHitType[offset, end];
                                                        for (int fence = end; fence > st; fence--)
                                                        {
                                                            if (fenceResult[offset, fence] == iguid)
                                                            {
                                                                fenceResults[fence] = iguid;
                                                                fenceHitTypes[fence] = endType;
                                                                end = fence;
                                                            }
                                                        }
                                                        if (gapGuid != Guid.Empty)
                                                        {
                                                            endType = fenceHitType[offset, st];
                                                            for (int fence = st; fence < end; fence++)
                                                            {
                                                                if (fenceResult[offset, fence] == gapGuid)
                                                                {
                                                                    fenceResults[fence] = gapGuid;
                                                                    fenceHitTypes[fence] = endType;
                                                                }
                                                            }
                                                        }
                                                        gapStart = -1;
                                                    }
                                                    else
                                                    {
                                                        // The first entry with no gap before it extends
                                                        // backwards to the first fix record wherever the
                                                        // original held that fence.
                                                        var first = crdPosArray[0];
                                                        var end = crdPosArray[posInd];
                                                        var endType = fenceHitType[offset, end];
                                                        for (int fence = end; fence >= first; fence--)
                                                        {
                                                            if (fenceResult[offset, fence] == iguid)
                                                            {
                                                                fenceResults[fence] = iguid;
                                                                fenceHitTypes[fence] = endType;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (prevGuid != Guid.Empty && iguid == Guid.Empty)
                                                {
                                                    // Remembers the last fix before the gap and its
                                                    // fence.
                                                    gapStart = posInd - 1;
                                                    gapGuid = prevGuid;
                                                }
                                                prevGuid = iguid;
                                            }
                                            // A gap running to the end gets the earlier fence
                                            // restored over records that originally held it.
                                            if (gapStart >= 0)
                                            {
                                                var st = crdPosArray[gapStart];
                                                var end = crdPosArray[recCount_lessFiltration - 1];
                                                var endType = fenceHitType[offset, st];
                                                for (int fence = st; fence <= end; fence++)
                                                {
                                                    if (fenceResult[offset, fence] == gapGuid)
                                                    {
                                                        fenceResults[fence] = gapGuid;
                                                        fenceHitTypes[fence] = endType;
                                                    }
                                                }
                                            }
                                            // Выход
                                            int start1 = -1;
                                            Guid startGuid1 = Guid.Empty;
                                            Guid endGuid1 = Guid.Empty;
                                            // Exit pass: leaving a fence and returning to the same
                                            // fence after a gap shorter than the departure
                                            // distance or duration fills the whole span with that
                                            // fence, so a brief exit disappears.
                                            for (int posInd = 0; posInd < recCount_lessFiltration; posInd++)
                                            {
                                                Guid iguid = fenceResults[crdPosArray[posInd]];
                                                if (startGuid1 == Guid.Empty && iguid != Guid.Empty)
                                                {
                                                    if (endGuid1 == iguid)
                                                    {
                                                        var st = crdPosArray[start1];
                                                        var end = crdPosArray[posInd];
                                                        if (dArray[end] - dArray[st] < departureMaxDistance ||
                                                            dtArray[end] - dtArray[st] < departureMaxDuration)
                                                        {
                                                            var endType = fenceHitType[offset, st];
                                                            for (int fence = st; fence <= end; fence++)
                                                            {
                                                                fenceResults[fence] = endGuid1;
                                                                fenceHitTypes[fence] = endType;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (startGuid1 != Guid.Empty && iguid == Guid.Empty)
                                                {
                                                    start1 = posInd - 1;
                                                    endGuid1 = startGuid1;
                                                }
                                                startGuid1 = iguid;
                                            }
                                            // Повторная проверка входа
                                            int start2 = -1;
                                            Guid startGuid2 = Guid.Empty;
                                            // Runs the entry check again because the passes above
                                            // may have restored or joined short runs.
                                            for (int posInd = 0; posInd < recCount_lessFiltration; posInd++)
                                            {
                                                Guid iguid = fenceResults[crdPosArray[posInd]];
                                                if (startGuid2 != iguid && start2 >= 0)
                                                {
                                                    var st = crdPosArray[start2];
                                                    var end = crdPosArray[posInd - 1];
                                                    if (dArray[end] - dArray[st] < arrivalMaxDistance ||
                                                        dtArray[end] - dtArray[st] < arrivalMaxDuration)
                                                    {
                                                        for (int fence = st; fence <= end; fence++)
                                                        {
                                                            fenceResults[fence] = Guid.Empty;
                                                            fenceHitTypes[fence] = 0;
                                                        }
                                                    }
                                                    start2 = -1;
                                                }

                                                if (iguid != Guid.Empty && start2 < 0)
                                                {
                                                    start2 = posInd;
                                                    startGuid2 = iguid;
                                                }
                                            }
                                            if (start2 >= 0)
                                            {
                                                var st = crdPosArray[start2];
                                                var end = crdPosArray[recCount_lessFiltration - 1];
                                                if (dArray[end] - dArray[st] < arrivalMaxDistance ||
                                                    dtArray[end] - dtArray[st] < arrivalMaxDuration)
                                                {
                                                    for (int fence = st; fence <= end; fence++)
                                                    {
                                                        fenceResults[fence] = Guid.Empty;
                                                        fenceHitTypes[fence] = 0;
                                                    }
                                                }
                                            }
                                            // Итог
                                            for (int i = 0; i < recCount; i++)
                                            {
                                                // Writes the processed first slot back into the
                                                // shared tables.
                                                fenceResult[offset, i] = fenceResults[i];
                                                fenceHitType[offset, i] = fenceHitTypes[i];
                                            }
                                            #endregion
                                        }
                                    }
                                    #endregion

                                    #region Подклеивание перекрытий

                                    {
                                        // Records before the first fix copy every occupied slot of
                                        // that fix.
                                        int j = crdPosArray[0];

                                        if (fenceResult[offset, j] != Guid.Empty)
                                        {
                                            int overlaysCount = 1;
                                            for (; overlaysCount < lenFences; overlaysCount++)
                                            {
                                                if (fenceResult[offset + overlaysCount, j] == Guid.Empty)
                                                    break;
                                            }

                                            for (int i = 0; i < j; i++)
                                            {
                                                for (int pos = 0; pos < overlaysCount; pos++)
                                                {
                                                    fenceResult[offset + pos, i] = fenceResult[offset + pos, j];
                                                    fenceHitType[offset + pos, i] = fenceHitType[offset + pos, j];
                                                }
                                            }
                                        }
                                    }
                                    {
                                        int posn1 = 0;
                                        // Records between two fixes copy the earlier fix's slots
                                        // only while their coordinate equals that fix's
                                        // coordinate, and stop at the first that differs.
                                        for (int posn2 = 1; posn2 < recCount_lessFiltration; posn2++)
                                        {
                                            int pos1 = crdPosArray[posn1];
                                            int pos2 = crdPosArray[posn2];

                                            if ((pos2 - pos1 > 1) &&
                                                fenceResult[offset, pos1] != Guid.Empty)
                                            {
                                                int overlays_c = 1;
                                                for (; overlays_c < lenFences; overlays_c++)
                                                {
                                                    if (fenceResult[offset + overlays_c, pos1] == Guid.Empty)
                                                        break;
                                                }
                                                for (int i = pos1 + 1; i < pos2; i++)
                                                {
                                                    if (crdsArray[i] != crdsArray[pos1])
                                                        break;
                                                    for (int pos = 0; pos < overlays_c; pos++)
                                                    {
                                                        fenceResult[offset + pos, i] = fenceResult[offset + pos, pos1];
                                                        fenceHitType[offset + pos, i] = fenceHitType[offset + pos, pos1];
                                                    }
                                                }
                                            }
                                            posn1++;
                                        }

                                        // Records after the last fix copy its occupied slots.
                                        int posLast = crdPosArray[recCount_lessFiltration - 1];
                                        if (fenceResult[offset, posLast] != Guid.Empty)
                                        {
                                            int overlays_c = 1;
                                            for (; overlays_c < lenFences; overlays_c++)
                                            {
                                                if (fenceResult[offset + overlays_c, posLast] == Guid.Empty)
                                                    break;
                                            }
                                            for (int i = posLast + 1; i < recCount; i++)
                                            {
                                                for (int pos = 0; pos < overlays_c; pos++)
                                                {
                                                    fenceResult[offset + pos, i] = fenceResult[offset + pos, posLast];
                                                    fenceHitType[offset + pos, i] = fenceHitType[offset + pos, posLast];
                                                }
                                            }
                                        }
                                    }
                                    if (cancellationToken.IsCancellationRequested)
                                        return;

                                    #endregion

                                    // Route and outside-state processing apply only to groups that
                                    // are not areas.
                                    if (gfAreas == null || !gfAreas[radPos])
                                    {
                                        #region Обработка выездов

                                        // Builds the sequence of fence visits over OK records:
                                        // fenceList holds the fences in order, and actionList
                                        // holds each visit's first and last record.
                                        if (arrays.computeInfo.initInfo.geoFenceArrays.detectRoutes[radPos])
                                        {
                                            var fenceList = new List<Guid>();
                                            var actionList = new List<Actions>();
                                            var prevFences = new Guid[4];
                                            for (int i = 0; i < recCount; i++)
                                            {
                                                if (crdFilterArray[i] == CrdFiltration.OK)
                                                {
                                                    for (int temporalyCounterFence = 0; temporalyCounterFence < lenFences; temporalyCounterFence++)
                                                    {
                                                        Guid uf = fenceResult[offset + temporalyCounterFence, i];
                                                        if (uf == Guid.Empty)
                                                            break;

                                                        // A fence also present at the previous OK record
                                                        // extends its latest visit; otherwise a new visit
                                                        // starts at this record.
                                                        if (prevFences.Contains(uf))
                                                        {
                                                            int pos = fenceList.LastIndexOf(uf);
                                                            Actions vv = actionList[pos];
                                                            vv.end = i;
                                                            actionList[pos] = vv;
                                                        }
                                                        else
                                                        {
                                                            fenceList.Add(uf);
                                                            actionList.Add(new Actions(i));
                                                        }
                                                    }
                                                    // prevFences holds the slots of the last OK record
                                                    // for the next comparison.
                                                    for (int temporalyCounterFence = 0; temporalyCounterFence < lenFences; temporalyCounterFence++)
                                                    {
                                                        prevFences[temporalyCounterFence] = fenceResult[offset + temporalyCounterFence, i];
                                                    }
                                                }
                                            }
                                            // findMinimalCoveringSet matches the visit sequence
                                            // against the configured routes. Each returned item
                                            // names visits by their index into actionList.
                                            IList<RouteSplitItem> tmpl = findMinimalCoveringSet(fenceList, arrays.computeInfo.initInfo.routes.Cast<CustomRoute>(), 0);

                                            if (tmpl.Any())
                                            {
                                                Guid[] routeResult = new Guid[recCount];
                                                int last = -1;
                                                foreach (var atpr in tmpl.OrderBy(x => x.TimeIndexFirst))
                                                {
                                                    Guid tutf = atpr.OpGuid;
                                                    int s, e;
                                                    // A forward item covers the trip from the end of its
                                                    // first visit to the start of its last one.
                                                    // Otherwise it covers from the first visit's start
                                                    // to the last visit's end.
                                                    if (atpr.TimeIndexFirst < atpr.TimeIndexLast)
                                                    {
                                                        s = actionList[atpr.TimeIndexFirst].end;
                                                        e = actionList[atpr.TimeIndexLast].start;
                                                    }
                                                    else
                                                    {
                                                        s = actionList[atpr.TimeIndexFirst].start;
                                                        e = actionList[atpr.TimeIndexLast].end;
                                                    }
                                                    // When a range begins at the record where the
                                                    // previous one ended with the same route, OpGuid1 is
                                                    // used so the two trips stay distinct.
                                                    if ((last == s) && (routeResult[last] == tutf))
                                                        tutf = atpr.OpGuid1;
                                                    for (int cput = s; cput <= e; cput++)
                                                        routeResult[cput] = tutf;

                                                    last = e;
                                                }
                                                gfRoutes[radPos] = routeResult;
                                            }
                                            if (cancellationToken.IsCancellationRequested)
                                                return;
                                        }

                                        #endregion

                                        #region Ставим "Снаружи первого не найденного геообъекта" в true

                                        {
                                            // One bit per record for each group, marking changes
                                            // of the fence set.
                                            var outG = new BitArray(recCount);
                                            outOfGfArray[radPos] = outG;
                                            var crdGood = Quadro<Guid>.Empty;
                                            var crdOld = Quadro<Guid>.Empty;
                                            var newCrd = Quadro<Guid>.Empty;
                                            var outRoute = gfRoutes[radPos];
                                            if (outRoute != null)
                                            {
                                                outOfGfRouteArray[radPos] = new BitArray(recCount);
                                            }
                                            var outGrp = outOfGfRouteArray[radPos];
                                            for (int i = 0; i < recCount; i++)
                                            {
                                                // Neighbours are clamped at both ends, so the first
                                                // and last records compare with themselves on one
                                                // side.
                                                int bp = i - 1;
                                                if (bp < 0) bp = 0;
                                                int ap = i + 1;
                                                if (ap >= recCount) ap = recCount - 1;
                                                crdGood.q1 = fenceResult[offset, bp];
                                                crdOld.q1 = fenceResult[offset, i];
                                                newCrd.q1 = fenceResult[offset, ap];
                                                // With four slots all of them are compared;
                                                // otherwise only the first slot is set and the other
                                                // slots stay Empty.
                                                if (lenFences == 4)
                                                {
                                                    crdGood.q2 = fenceResult[offset + 1, bp];
                                                    crdOld.q2 = fenceResult[offset + 1, i];
                                                    newCrd.q2 = fenceResult[offset + 1, ap];
                                                    crdGood.q3 = fenceResult[offset + 2, bp];
                                                    crdOld.q3 = fenceResult[offset + 2, i];
                                                    newCrd.q3 = fenceResult[offset + 2, ap];
                                                    crdGood.q4 = fenceResult[offset + 3, bp];
                                                    crdOld.q4 = fenceResult[offset + 3, i];
                                                    newCrd.q4 = fenceResult[offset + 3, ap];
                                                }
                                                // A bit is set when, against either neighbour,
                                                // neither fence set contains the other.
                                                outG[i] = !crdGood.ContainsAll(crdOld) && !crdOld.ContainsAll(crdGood) ||
                                                    !newCrd.ContainsAll(crdOld) && !crdOld.ContainsAll(newCrd);
                                                if (outRoute != null)
                                                {
                                                    // A route bit is set when the route is empty at this
                                                    // record or a neighbour, or changes on either side.
                                                    outGrp[i] =
                                                        outRoute[bp] == Guid.Empty ||
                                                        outRoute[i] == Guid.Empty ||
                                                        outRoute[ap] == Guid.Empty ||
                                                        outRoute[bp] != gfRoutes[radPos][i] ||
                                                        outRoute[ap] != outRoute[i];
                                                }
                                            }
                                        }

                                        #endregion
                                    }
                                }
                            }

                            #region Учёт областей

                            // An area group records its index and column offset, and a later area
                            // group overwrites both. Other groups are counted in
                            // gfRawWithoutAreas.
                            if (gfAreas != null && gfAreas[radPos])
                            {
                                arrays.gfRawAreasIndex = radPos;
                                arrays.gfRawAreasOffset = offset;
                            }
                            else
                                arrays.gfRawWithoutAreas++;
                            #endregion

                            offset += lenFences;
                        }

                        // Publishes the geofence tables, the outside bits and the routes, then
                        // stores the elapsed search time in the online info.
                        arrays.gfRawLength = gfRawLengthArray;
                        arrays.gfRaw = fenceResult;
                        arrays.gfRawType = fenceHitType;
                        handlerArrays.outOfGF = outOfGfArray;

                        arrays.gfRoutes = gfRoutes;
                        handlerArrays.outOfGFRoutes = outOfGfRouteArray;

                        sw.Stop();
                        onlInfo.finalFields.GFFindingTime = sw.Elapsed;
                    }

                    #endregion
                }
            }

            #endregion

            #region Устанавливаем зоны с информацией о статусах геозон

            // Zone statuses for fences and groups taken from properties are added even when the
            // track had no usable fix.
            if (arrays.computeInfo.initInfo.geoFenceArrays != null)
            {
                var gfAgRes = arrays.computeInfo.initInfo.geoFenceArrays.geoFencesFromProps;
                if (gfAgRes != null)
                {
                    foreach (var gfAgItem in gfAgRes)
                    {
                        outCrd.q1 = gfAgItem.GUID;
                        handlerParamsParamUsingRes[0] = gfAgItem;
                        AddElementsStatus(app, getImageProps,
                            outCrd, tempInfoGFList,
                            gfStatusDt, handlerParamsParamUsingRes,
                            ElementType.DirectZone, StatusesDefinedType.Full);
                    }
                }
                gfAgRes = arrays.computeInfo.initInfo.geoFenceArrays.groupsFromProps;
                if (gfAgRes != null)
                {
                    foreach (var gfAgItem in gfAgRes)
                    {
                        outCrd.q1 = gfAgItem.GUID;
                        handlerParamsParamUsingRes[0] = gfAgItem;
                        AddElementsStatus(app, getImageProps,
                            outCrd, tempInfoGFList,
                            gfStatusDt, handlerParamsParamUsingRes,
                            ElementType.DirectZone, StatusesDefinedType.Full);
                    }
                }
            }
            // The status arrays are published only when at least one status was collected.
            if (tempInfoGFList.Count > 0)
            {
                arrays.computeInfo.initInfo.gfArray = tempInfoGFList.ToArray();
                arrays.computeInfo.initInfo.gfStatuses = gfStatusDt;
            }

            #endregion
        }
    }
}
