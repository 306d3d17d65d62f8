/*
 * Turns a DataArrays of computed trip data into results for a mobile client: one row per trip and
 * one row per sensor stage, each with formatted column values and start and end map points.
 * SplittedParams first divides the trip parameters into the columns the caller asked for and the
 * rest. Both public methods reuse those two dictionaries for every row. Nested trip ranges are
 * flattened depth-first into leaf trips, and each leaf's path of sharer descriptions becomes that
 * row's splitters. Value formatting is handed to ApiMobileConverterExtenders.ConvertToStrings with
 * the shared ConvertToStringParams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Builders;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using Map.Extensions.Models;

namespace Map.Extensions.Extenders
{

    /// <summary>
    /// Divides the trip parameters into requested and optional columns, maps each parameter to its
    /// display caption, and finds the begin and end DateTime parameters.
    /// </summary>
    internal class SplittedParams
    {
        internal readonly Dictionary<DevPrmInfo, string> Required = new Dictionary<DevPrmInfo, string>();
        internal readonly Dictionary<DevPrmInfo, string> Optional = new Dictionary<DevPrmInfo, string>();
        internal readonly DevPrmInfo ParmSD;
        internal readonly DevPrmInfo ParmED;

        private const string PARM_DATETIME = "DateTime";

        internal SplittedParams(DevPrmsGroupInfo[] source, MobileColumnItem[] required)
        {
            foreach (DevPrmsGroupInfo group in source)
            {
                // A group that is not itself a DevPrmInfo contributes its child parameters, while
                // a DevPrmInfo contributes itself.
                DevPrmInfo[] cildren = !(group is DevPrmInfo) && group.devPrmInfoArray != null ? group.devPrmInfoArray : new []{(DevPrmInfo)group};
                foreach (DevPrmInfo child in cildren)
                {
                    // The caption gets the value-type label appended after a space. Parameters
                    // with AddValueType.None keep the bare caption.
                    string postfix = child.caption + (child.addValueType == AddValueType.None ? "" : " " + Extenders_Columns.ValueTypeToString(child.addValueType));
                    // A parameter counts as required only when a requested column matches its name
                    // or alias and also its value type, so DateTime Begin and DateTime End are
                    // matched separately.
                    if (required.Any(p=>(p.Name == child.name || p.Name == child.alias) && p.ValueType == child.addValueType))
                    {
                        // Dictionary.Add throws if the same parameter instance turns up twice in
                        // the source.
                        Required.Add(child, postfix);
                    }
                    else
                    {
                        Optional.Add(child, postfix);
                    }
                }
            }

            // Each of these stays null when no DateTime parameter with that value type exists.
            // GetStageByName then gives its trips no begin or end point.
            ParmSD = source.Flatten().FirstOrDefault(p => p.name == PARM_DATETIME && p.addValueType == AddValueType.Begin);
            ParmED = source.Flatten().FirstOrDefault(p => p.name == PARM_DATETIME && p.addValueType == AddValueType.End);
        }
    }
    
    public static class ApiMobileTripsStagesExtenders
    {
        /// <summary>
        /// Список выбранных параметров для требуемых данных
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="requiredParms"></param>
        /// <param name="parms"></param>
        /// <returns></returns>
        public static MobileStageResult GetTrips(this DataArrays arr, MobileColumnItem[] requiredParms, ConvertToStringParams parms)
        {
            SplittedParams splitted = new SplittedParams(arr.tripPrmsGroupInfoArray, requiredParms);
            
            // With no overall trip or no coordinates there is nothing to place on the map. The
            // result still carries the column split but has no items.
            if (arr.totalTrip == null || arr.crds == null || arr.crds.Length == 0)
            {
                return new MobileStageResult(splitted.Required, splitted.Optional, new MobileStageResultItem[0], null);
            }

            // The first item covers the whole period: its values come from totalTrip, and it is
            // placed at the first and last udt and coordinate entries.
            var resultItems = new List<MobileStageResultItem>
            {
                new MobileStageTripResultItem(
                    ApiMobileConverterExtenders.ConvertToStrings(splitted.Required, arr.totalTrip, arr.computeInfo, parms),
                    ApiMobileConverterExtenders.ConvertToStrings(splitted.Optional, arr.totalTrip, arr.computeInfo, parms),
                    new MobileStagePoint(arr.udt[0], arr.crds[0]),
                    new MobileStagePoint(arr.udt[arr.udt.Length-1], arr.crds[arr.crds.Length-1])
                )
            };

            // The loop index i is used both as the position in the flattened list and as the row
            // read from arr.trip.
            FlatTripResult[] flat = Flatten(arr.tripRanges, new string[0]);
            for (int i = 0; i < flat.Length; i++)
            {
                FlatTripResult item = flat[i];
                // This runs before the row is converted, so ConvertToStrings reads arr.trip row i
                // only after UpdateTripBeginEnd has handled this range with the caller's UTC
                // offset.
                ExtendersWebPublic.UpdateTripBeginEnd(arr, i, item.Range, parms.UTCOffset);
                var tr = new MobileStageTripResultItem(
                    i,
                    item.Splitters,
                    ApiMobileConverterExtenders.ConvertToStrings(splitted.Required, arr.trip, i, arr.computeInfo, parms),
                    ApiMobileConverterExtenders.ConvertToStrings(splitted.Optional, arr.trip, i, arr.computeInfo, parms),
                    new MobileStagePoint(arr.udt[item.Range.startPos], arr.crds[item.Range.startPos]),
                    new MobileStagePoint(arr.udt[item.Range.endPos], arr.crds[item.Range.endPos])
                );
                    
                resultItems.Add(tr);
            }
            
            // applySplitters is applied only here; the early empty return above skips it.
            return new MobileStageResult(splitted.Required, splitted.Optional, resultItems, null).applySplitters();
        }

        /// <summary>
        /// Collects the leaf ranges depth-first; a leaf is a range with tripStages. Each leaf's
        /// splitters are the sharer descriptions along its path from the top, with an empty string
        /// for any range without a sharer.
        /// </summary>
        private static FlatTripResult[] Flatten(this TripRange[] ranges, string[] currentSharers)
        {
            var target = new List<FlatTripResult>();
            void flatten(TripRange[] forRanges, string[] path)
            {
                foreach (TripRange tr in forRanges)
                {
                    // Concat builds a new array for every range, so no two leaves share a splitter
                    // array and the renumbering below changes one leaf only.
                    var splitters = path.Concat(new []{tr.sharer?.description ?? ""}).ToArray();
                    if (tr.tripStages != null) { target.Add(new FlatTripResult(tr, splitters)); } else { flatten(tr.tripRanges, splitters); }
                }
            }
            // A null ranges array gives an empty result.
            if (ranges != null)
            {
                flatten(ranges, currentSharers);
            }
            // Example: a top range with sharer X holds two leaves, one with no sharer and one with
            // sharer Y. Their paths [X, ""] and [X, Y] become ["1", ""] and ["2", Y]. Leaves with
            // a one-element path keep their description but still take up a number.
            for (int i = 0; i < target.Count; i++)
            {
                if (target[i].Splitters.Length > 1)
                {
                    target[i].Splitters[0] = (i+1).ToString();
                }
            }
            return target.ToArray();
        }

        /// <summary>
        /// Получить список стоянок для конкретного датчика или охранной зоны, привязанного к нему (или со статусом, равным name)
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="parmStages"></param>
        /// <param name="requiredParms"></param>
        /// <param name="parms"></param>
        /// <param name="url"></param>
        /// <param name="statusName">Если не null - то отмечать что датчик (для DISCRET, ANA) или охранная зона (для INOROUT) находится в данном статусе</param>
        /// <returns></returns>
        public static MobileStageResultEx GetStageByName(this DataArrays arr, DevPrmInfo[] parmStages, MobileColumnItem[] requiredParms, ConvertToStringParams parms, IUrlFactory url, string statusName = null)
        {
            SplittedParams splitted = new SplittedParams(arr.tripPrmsGroupInfoArray, requiredParms);

            // Results are built only for leaf trips where at least one of the requested sensors
            // has a non-empty set of stages.
            var tripRes = new List<MobileStageTripResultEx>();
            // Declared outside both loops, so stage order indices keep growing across all sensors
            // and all trips. Total rows use -1 instead.
            int totalOrderIndexInTrip = 0;
            FlatTripResult[] flattenedTrips = Flatten(arr.tripRanges, new string[0]);
            Dictionary<string, int> statusCount = new Dictionary<string, int>();
            
            // Order by tripRanges
            for (int rangeIndex = 0; rangeIndex < flattenedTrips.Length; rangeIndex++)
            {
                FlatTripResult tr = flattenedTrips[rangeIndex];
                var stageResStripped = new List<MobileStageResultItemEx>();
                foreach (DevPrmInfo parmStage in parmStages)
                {
                    // Stage data is keyed by parameter name. Sensors with no stages in this trip
                    // are skipped.
                    if (tr.Range.tripStages.TryGetValue(parmStage.name, out StageArrays stages))
                    {
                        // The stage count is the first dimension of the first stage column. A
                        // sensor with zero stages adds neither a total row nor stage rows.
                        int stageDim = stages.stage[0].GetLength(0);
                        if (stageDim == 0) {continue;}

                        // The sensor label falls back from param to caption to the description
                        // text.
                        string sensor = parmStage.param ?? parmStage.caption ?? parmStage.description?.ToString();
                        // This is the total row for this sensor in this trip, with index -1. When
                        // statusName is non-empty, one empty leading cell is put before the
                        // required values.
                        stageResStripped.Add(new MobileStageResultItemEx(
                            -1, (string.IsNullOrEmpty(statusName) ? new string[0] : new []{""}).Concat(ApiMobileConverterExtenders.ConvertToStrings(splitted.Required, stages.GetTotalStage(arr.computeInfo), arr.computeInfo, parms)).ToArray(),
                            ApiMobileConverterExtenders.ConvertToStrings(splitted.Optional, stages.GetTotalStage(arr.computeInfo), arr.computeInfo, parms)){Sensor = sensor});
                        
                        for (int index = 0; index < stageDim; index++)
                        {
                            StatusStage stage = stages.stagesInfoArray[index];
                            // Stage times come straight from StatusStage. Coordinates are looked
                            // up in arr.crds at the stage's start and end positions.
                            var stageRes = new MobileStageResultItemEx(totalOrderIndexInTrip++, 
                                ApiMobileConverterExtenders.ConvertToStrings(splitted.Required, stages.stage, index, arr.computeInfo, parms),
                                ApiMobileConverterExtenders.ConvertToStrings(splitted.Optional, stages.stage, index, arr.computeInfo, parms))
                            {
                                Status = stage.Status,
                                FirstLocation = new MobileStagePoint(stage.startDateTime, arr.crds[stage.startPos]),
                                LastLocation = new MobileStagePoint(stage.endDateTime, arr.crds[stage.endPos]),
                                Sensor = sensor,
                                Icon = null,
                                Name = ""
                            };

                            // Icon and Name keep null and empty unless the parameter's status kind
                            // yields a status description.
                            switch (parmStage.onStatusesDefined)
                            {
                                case StatusesDefinedType.Condition:
                                    // Positive statuses are 1-based into onStatusesInfo, so status
                                    // 2 reads element 1. Status zero or below uses the first
                                    // off-status entry. An index out of range or a missing array
                                    // gives no description. An empty image name still yields a URL
                                    // based on StatusIcons.
                                    DevSwitchPrmStatusInfo discrInfo = stage.Status > 0
                                        ? parmStage.onStatusesInfo != null &&
                                          stage.Status - 1 < parmStage.onStatusesInfo.Length
                                            ? parmStage.onStatusesInfo[stage.Status - 1]
                                            : null
                                        : parmStage.offStatusInfo != null && parmStage.offStatusInfo.Length != 0
                                            ? parmStage.offStatusInfo[0]
                                            : null;
                                    if (discrInfo != null)
                                    {
                                        string icon = discrInfo.imageNames?.FirstOrDefault() ?? "";
                                        stageRes.Icon = url.StatusIcons + ImageUrl.FormatImageName(icon);
                                        stageRes.Name = discrInfo.description ?? "";
                                    }
                                    break;
                                // Positive geofence statuses are 1-based into the geofence array
                                // of computeInfo and use the geofence icon base URL. Non-positive
                                // statuses fall back to the first off-status entry and the status
                                // icon base URL.
                                case StatusesDefinedType.GeoFence:
                                {  
                                    string url2 = null;
                                    DevSwitchPrmStatusInfo gfInfo = null;
                                    if (stage.Status > 0)
                                    {
                                        DevSwitchPrmStatusInfo[] gfArray = arr.computeInfo?.initInfo?.gfArray;
                                        if (gfArray != null && (stage.Status-1) < gfArray.Length)
                                        {
                                            url2 = url.GeofenceIcons;
                                            gfInfo = gfArray[stage.Status - 1];
                                        }
                                    } else if(parmStage.offStatusInfo != null && parmStage.offStatusInfo.Length != 0)
                                    {
                                        url2 = url.StatusIcons;
                                        gfInfo = parmStage.offStatusInfo[0];
                                    }
                                    if (gfInfo != null)
                                    {
                                        string icon = gfInfo.imageNames?.FirstOrDefault() ?? "";
                                        // Unlike the Condition branch, a missing image name leaves
                                        // Icon null here.
                                        stageRes.Icon = string.IsNullOrEmpty(icon) ? null : url2 + ImageUrl.FormatImageName(icon);
                                        stageRes.Name = gfInfo.description ?? "";
                                    }
                                    break;
                                }
                            }
                            stageResStripped.Add(stageRes);
                        }
                    }
                }

                // Trips without any stage rows are left out, but rangeIndex still gives the trip's
                // position in the flattened list.
                if (stageResStripped.Any())
                {
                    // Begin and end times are read from row rangeIndex of the DateTime parameters
                    // and shifted by the UTC offset. A point is null if its parameter was not
                    // found. Rows whose FirstLocation is null sort as DateTime.MinValue, and
                    // because OrderBy is stable they keep their relative order ahead of timed
                    // rows.
                    tripRes.Add(new MobileStageTripResultEx(rangeIndex,
                        tr.Splitters,
                        ExtendersCommon.IsValid(splitted.ParmSD) ? new MobileStagePointEx(((DateTime)arr.trip[splitted.ParmSD.creationIndex].GetValue(rangeIndex)).Add(parms.UTCOffset), arr.crds[tr.Range.startPos]) : null,
                        ExtendersCommon.IsValid(splitted.ParmED) ? new MobileStagePointEx(((DateTime)arr.trip[splitted.ParmED.creationIndex].GetValue(rangeIndex)).Add(parms.UTCOffset), arr.crds[tr.Range.endPos]) : null,
                        stageResStripped.OrderBy(p=>p.FirstLocation?.DT ?? DateTime.MinValue).ToArray()));
                }
            }
            
            return new MobileStageResultEx(splitted.Required, splitted.Optional, tripRes, statusName, statusCount);
        }
        
        
        /// <summary>
        /// Pairs a leaf trip range with its splitter path. The array reference is readonly, but
        /// Flatten overwrites its first element.
        /// </summary>
        private sealed class FlatTripResult
        {
            internal readonly string[] Splitters;
            internal readonly TripRange Range;
            internal FlatTripResult(TripRange tripRange, string[] splitters)
            {
                Splitters = splitters;
                Range = tripRange;
            }
        }

    }
}
