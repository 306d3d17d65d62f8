/*
 * Builds trip and track reports for devices by running a trips selector over a time span and
 * turning the data arrays it fills into result objects keyed by device ID. Each public entry point
 * filters the requested IDs against the user's devices and builds a GetTrackTripParms from a
 * database context that is open only while the parms are constructed. GetTripCustom and GetTrips
 * give IDs outside the filtered set an empty result named NOT_ALLOWED. GetTrips and GetTripTables
 * spread devices over PartitionerScoped ranges, and each range resolves and disposes its own
 * address collection. When a split run returns timestamps but no trip info, the selector is run
 * again with splitter index -1.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHService;
using DBLayer;
using System.Collections.Generic;
using System;
using System.Linq;
using DryIoc;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor;
using NLog;
using EntityFramework.Extensions;
using AutoGraphReports;
using Newtonsoft.Json;
using System.IO;
using System.Collections.Concurrent;
using Logger = NLog.Logger;
using Microsoft.Extensions.DependencyInjection;
using Shared;
using System.Net.Sockets;

#nullable enable
namespace AutoGRAPH.Extensions.Service {
    internal partial class ServiceAPIWrapper : IServiceAPIWrapper {

        #region track

        /// <summary>
        /// Returns (Guid.Empty, null) when the device is not in allowedItems or CheckParams rejects
        /// the request. Otherwise it returns the device ID and one RTrackInfo per entry of
        /// arr.tripsInfo, in the same order, or an empty array when no trips were found.
        /// </summary>
        private (Guid id, RTrackInfo[]) getTrack(GetTrackTripParms parms, HashSet<Guid> allowedItems, Guid deviceID, TimeParm time,
              int tripSplitterIndex, IPhotoFileLoader photoLoader) {

            if (!allowedItems.Contains(deviceID)) {
                return (Guid.Empty, null);
            }

            var rts = time.ToReportTimeSpan();
            // rts is passed by ref, so every query below uses the span as CheckParams left it.
            if (!parms.CheckParams(deviceID, currentUser, ref rts)) {
                return (Guid.Empty, null);
            }

            var arr = new DataArrays();

            Extenders.TemporaryExtenders.GetReportInfo(
               settings.CurrentTripSelector.ShellProvider.TripsSelector,
               settings.CurrentDeviceSelector.GUID,
               deviceID, arr,
               new SourceInfo { sourceType = SourceType.CurrentDevice, dataBaseGuid = settings.CurrentDeviceDatabase.GUID },
               rts, tripSplitterIndex, alternateTimeZoneInfo: time.TZInfo);
            // A run with more than one timestamp but no trip info is repeated with splitter index
            // -1. Example: udt of length 2 and tripsInfo null triggers the rerun, while a null udt
            // or one of length 1 does not. A new DataArrays is used because GetReportInfo fills
            // the array it is given.
            if (arr.udt?.Length > 1 && arr.tripsInfo == null) {
                arr = new DataArrays();
                Extenders.TemporaryExtenders.GetReportInfo(
                   settings.CurrentTripSelector.ShellProvider.TripsSelector,
                   settings.CurrentDeviceSelector.GUID,
                   deviceID, arr,
                   new SourceInfo { sourceType = SourceType.CurrentDevice, dataBaseGuid = settings.CurrentDeviceDatabase.GUID },
                   rts, -1, alternateTimeZoneInfo: time.TZInfo);
            }

            var prms = settings.GetDesignerParams(deviceID);
            // Any null along this chain leaves settngs null, and then processPhoto is false.
            var settngs = prms?.ToList().GetCommonExpressionByChildType(CommonChildType.TableParams)?.Settings;
            var processPhoto = settngs is TableParamsSettings tableSettings && tableSettings.EnablePhoto;
            return (deviceID,
                arr.tripsInfo == null
                ? new RTrackInfo[0]
                : Enumerable.Range(0, arr.tripsInfo.Length).Select(index => {
                    PhotoFileItem[] files = null;   
                    var tracks = arr.tripsInfo[index].rangeInfo.trackPoints;
                    // Photos are looked up only for trips with track points, over the span from
                    // the first point's udt to the last point's udt.
                    if (processPhoto && tracks.Length > 0) {
                        // The serial number is read again for every trip. When it is null, files
                        // stays null and the trip is built without photos.
                        int? serialNumber = settings.GetSerialNumber(deviceID, ElementType.Device);
                        if (serialNumber != null) {
                            files = photoLoader.GetFileNames((int)serialNumber, tracks.First().udt, tracks.Last().udt);
                        }
                    }
                    // index is the trip's position in arr.tripsInfo.
                    return ClassFactory.RTrackInfo(tracks, index, files);
                }).ToArray());
         }

        #endregion

        #region trips

        public Dictionary<Guid, RTrips> GetTripCustom(REnumDevices devices, Guid[] devicePelriMex, TimeParm time, Guid[] geofences, int tripSplitterIndex, bool onlyTotal) {
            var groupedDevices = this.FilterDevices(devices, devicePelriMex);
            var rts = time.ToReportTimeSpan();
            GetTrackTripParms parms;
            using (var ctx = Container.Resolve<DBStorage>()) {
                // The allowed organisations come from the user's ExtendedTripReport right for
                // these settings.
                parms = new GetTrackTripParms(ctx, devicePelriMex, currentUser.AllowedOrg(RoleRights.ExtendedTripReport, this.settings.ID), Container.Resolve<IDataViewerFormatters>());
            }
            // The measurement covers the whole computation and records the ID count and the
            // requested start and end.
            using (pc.Measure(settings.UID, $"ServiceAPI/GetTripCustom", $"COUNT={devicePelriMex.Length}&SD={time.SD:s}&ED={time.ED:s}"))
            using (var addr = Container.Resolve<AddressBaseAga2.SettingsFindAddressCollection>()) {
                // Every requested ID, allowed or not, gets one key; a PelriMex given twice is computed once.
                return devicePelriMex.Distinct().ToDictionary(g => g, g => {
                    var arr = new DataArrays();
                    RTrips trips;
                    // Allowed devices go through getTripsItem with a request built from the
                    // geofences, the splitter index and onlyTotal, and with no slave IDs.
                    if (groupedDevices.TryGetValue(g, out var device)) {
                        trips = getTripsItem(rts, device, new RTripRequest { geofencePelriMex = geofences, tripSplitterIndex = tripSplitterIndex, onlyTotal = onlyTotal}, null, addr, parms);
                    } else {
                        trips = ClassFactory.RTrips(new RDeviceItem { ID = g, Name = NOT_ALLOWED }, arr, new RTrip[0], new RTripStageArguments(settings, arr, addr, parms.DataViewerFormatters));
                    }
                    // Both branches stamp the result with the converted time span.
                    trips.SD = rts.startDateTime;
                    trips.ED = rts.endDateTime;
                    return trips;
                });
            }
        }
        
        public Dictionary<Guid, RTripItemContainer> GetTripItems(REnumDevices allDevices, RTripRequest[] requests, string[] tripParams = null, string[] tripTotalParams = null) {
            using (pc.Measure(settings.UID, $"ServiceAPI/GetTripItems", $"COUNT={requests.Length}")) {
                // Each RTrips from GetTrips is wrapped with ToTripContainer(…, false) and keeps
                // the same key.
                return this.GetTrips(allDevices, requests, tripParams, tripTotalParams).ToDictionary(p => p.Key, p => ClassFactory.ToTripContainer(p.Value, false));
            }
        }

        public Dictionary<Guid, RTrips> GetTrips(REnumDevices allDevices, RTripRequest[] requests, string[] tripParams = null, string[] tripTotalParams = null) {
            Guid[] slavePelriMex = null;
            // When any request is marked IsMain, only the first main request is processed, and the
            // distinct IDs of all non-main requests are passed to the selector as slaves. Example:
            // [A main, B, C, B] becomes requests [A] with slaves [B, C]. Any other main request is
            // dropped.
            var main = requests.FirstOrDefault(p => p.IsMain);
            if (main != null) {
                slavePelriMex = requests.Where(p => !p.IsMain).Select(p => p.ID).Distinct().ToArray();
                requests = new[] { main };
            }
            // An empty request array returns an empty dictionary before any database or selector
            // work.
            if (requests.Length == 0) {
                return new Dictionary<Guid, RTrips>();
            }
         
                GetTrackTripParms parms;
                using (var ctx = Container.Resolve<DBStorageReadonly>()) {
                    parms = new GetTrackTripParms(ctx, requests.Select(p => p.ID).Distinct().ToArray(), currentUser.AllowedOrg(RoleRights.ExtendedTripReport, this.settings.ID), Container.Resolve<IDataViewerFormatters>());
                }

            using (pc.Measure(settings.UID, $"ServiceAPI/GetTrips", $"COUNT={requests.Length}")) {
                var groupedDevices = this.FilterDevices(allDevices, requests.Select(p => p.ID).ToArray());
               
                    // Each partition handles requests from index from up to but not including to.
                    // Its address collection is disposed when the range ends, and the per-range
                    // lists are flattened afterwards.
                    var parallelTrips = Extenders.PartitionerScoped.Create(requests, 3, Container.Resolve<ISystemSettings>().ResourceSettings.MaxCPU, (items, from, to) => {
                        var result = new List<RTrips>();
                  
                            using (var addrBase = Container.Resolve<AddressBaseAga2.SettingsFindAddressCollection>()) {
                                for (int i = from; i < to; i++) {
                                    var req = requests[i];
                                    // processTrips returns null when the parameter check fails;
                                    // such requests are left out of the result list.
                                    var trip = this.processTrips(parms, req, groupedDevices, slavePelriMex, addrBase);
                                    if (trip != null) {
                                        result.Add(trip);
                                    }
                                }
                                return result;
                            }
                    }).SelectMany(p => p).ToArray();
                    // Results are keyed by their own ID, so two results with the same ID make
                    // ToDictionary throw. Each result is trimmed to the requested trip and total
                    // parameters.
                    return parallelTrips.ToDictionary(p => p.ID, p => Extenders.ServiceExtenders.filterByParams(p, tripParams, tripTotalParams));
            }
        }

        /// <summary>
        /// Returns null when CheckParams rejects the request. Otherwise it returns either a
        /// NOT_ALLOWED placeholder or the device's trips, with processingTime set only for allowed
        /// devices.
        /// </summary>
        private RTrips processTrips(GetTrackTripParms parms, RTripRequest req, Dictionary<Guid, RDeviceItem> groupedDevices, Guid[] slavePelriMex, AddressBaseAga2.SettingsFindAddressCollection addr) {
            var startTime = DateTime.Now;

            ReportTimeSpan reportTime = new ReportTimeSpan(req.SD, req.ED);
            if (!parms.CheckParams(req.ID, currentUser, ref reportTime)) {
                return null;
            }
            RTrips trips;
            // These args, with an empty DataArrays, serve only the NOT_ALLOWED placeholder.
            var args = new RTripStageArguments(settings, new DataArrays(), addr, parms.DataViewerFormatters);
            if (!groupedDevices.TryGetValue(req.ID, out var device)) {
                trips = ClassFactory.RTrips(new RDeviceItem { ID = req.ID, Name = NOT_ALLOWED }, new DataArrays(), new RTrip[0], args);
            } else {
                trips = getTripsItem(reportTime, device, req, slavePelriMex, addr, parms);
                trips.processingTime = DateTime.Now.Subtract(startTime);
            }
            // SD and ED echo the request as sent, not the span CheckParams may have adjusted.
            trips.SD = req.SD;
            trips.ED = req.ED;
            return trips;
        }

        /// <summary>
        /// Fills arr in one of two ways, through the viewer when geofences are given or through the
        /// trips selector otherwise. It then builds one RTrip per trip info, and takes the last
        /// position and timestamps from the device's online info.
        /// </summary>
        private RTrips getTripsItem(ReportTimeSpan rts, RDeviceItem device, RTripRequest req, Guid[] slavePelriMex, AddressBaseAga2.SettingsFindAddressCollection addrBase, GetTrackTripParms parms) {

            var arr = new DataArrays();
            OnlineInfo? minfo;
            var sourceInfo = new SourceInfo { sourceType = SourceType.CurrentDevice, dataBaseGuid = settings.CurrentDeviceDatabase.GUID };
            // With geofences the viewer computes the report for this one device, and only geofence
            // PelriMex known to the settings are passed on; unknown PelriMex are dropped silently.
            if (req.geofencePelriMex != null) {
                // The viewer fills arr through the dictionary keyed by this device. Only the first
                // of the five geofence slots is set, with one false entry each for areas and route
                // detection.
                minfo = settings.CurrentTripSelector.ShellProvider.Viewer.GetReportInfo(
                       settings.CurrentDeviceDatabase.GUID,
                       SourceType.CurrentDevice,
                       new Dictionary<Guid, OnlineInfo?> { [device.ID] = null },
                       new Dictionary<Guid, DataArrays> { [device.ID] = arr },
                       true, rts, ImagesSize.As225x25, ImagesSize.As225x25, tzinfo, new GeoFenceArrays { geoFences = new[] { req.geofencePelriMex.Where(p => settings.GeoFences.ElementGuids.ContainsKey(p)).Select(p => settings.GeoFences.ElementGuids[p]).ToArray(), null, null, null, null }, asAreas = new List<bool> { false }, detectRoutes = new List<bool> { false }, byProperty = new List<bool>(), propertyNames = new List<string>() }
                    )?.FirstOrDefault().Value;


            } else {
                // Slave IDs and area IDs from the request reach the selector only on this route.
                var arrTrips = settings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(
              settings.CurrentDeviceSelector.GUID, device.ID, arr, sourceInfo, rts, req.tripSplitterIndex, null, null, tzinfo, slavePelriMex, req.areaPelriMex
              );
                // This applies the same rerun rule as the track query, with splitter index -1 on a
                // fresh DataArrays.
                if (arr.udt?.Length > 1 && arr.tripsInfo == null) {
                    arr = new DataArrays();
                    arrTrips = settings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(
                  settings.CurrentDeviceSelector.GUID,
                  device.ID, arr,
                  sourceInfo,
                  rts, -1, null, null, tzinfo, slavePelriMex, req.areaPelriMex
                  );
                }
                minfo = arrTrips?.masterOnlineInfo;
            }



          
                // index counts trips in order and is also the column read from each arr.trip
                // series for that trip's totals.
                var index = 0;
                var trips = new List<RTrip>();
                var args = new RTripStageArguments(settings, arr, addrBase, parms.DataViewerFormatters);
              

                // When either array is null, no trips are built, but a result for the device is
                // still returned.
                if (arr.tripsInfo != null && arr.udt != null) {
                    foreach (var info in arr.tripsInfo) {
                        // Per-trip area detail is built only when area PelriMex were requested and the
                        // caller asked for more than totals.
                        var trip = ClassFactory.RTrip(arr, info, parms.DataViewerFormatters, req.areaPelriMex != null && req.areaPelriMex.Length > 0 && !req.onlyTotal);
                        trip.Index = index;

                        // A trip without range stages gets an empty stage array. onlyTotal is
                        // passed on to each stage.
                        trip.Stages = info.rangeStages?.Select(p => ClassFactory.RTripStage(p.Key, p.Value, arr.crds, args, req.onlyTotal)).ToArray() ?? new RTripStage[0];

                        // Each trip parameter is read at this trip's column. Example: for trip 2
                        // and a parameter with creationIndex 5, the value is
                        // arr.trip[5].GetValue(2). Values are type-fixed and keyed by formatted
                        // name, so two parameters with the same formatted name make ToDictionary
                        // throw.
                        trip.Total = args.parmsTrip.Select(p => p.Value).ToDictionary(p => p, p => arr.trip[p.creationIndex].GetValue(index)).FixObjectTypes(args).ToDictionary(p => p.Key.FormatParameterName(), p => p.Value);


                        trips.Add(trip);
                        index++;
                    }
                }
              
            
           
            // The result is built even when the trips list is empty.
            var res = ClassFactory.RTrips(device, arr, trips, args);
            // Online info is read again from the settings for this device, and this value replaces
            // the one found above.
            minfo = this.settings.GetOnlineInfo(new[] { device.ID }, addrBase, tzinfo)?.FirstOrDefault().Value;
            if (minfo?.finalFields != null) {
                res.LastPosition = ClassFactory.RPoint(minfo.finalFields.Coords);
                // DateTime.MinValue marks a missing timestamp and becomes null. The plain property
                // holds the formatted value and the underscore property holds the raw DateTime.
                res.LastCoords = minfo.finalFields.LastCrdUDT == DateTime.MinValue ? null : minfo.finalFields.LastCrdUDT.FixObjectType(parms.DataViewerFormatters);
                res._LastCoords = minfo.finalFields.LastCrdUDT == DateTime.MinValue ? null : minfo.finalFields.LastCrdUDT;
                res.LastData = minfo.finalFields.LastUDT == DateTime.MinValue ? null : minfo.finalFields.LastUDT.FixObjectType(parms.DataViewerFormatters);
                res._LastData = minfo.finalFields.LastUDT == DateTime.MinValue ? null : minfo.finalFields.LastUDT; ;
            }

            return res;
        }

        #endregion
        #region tables
        /// <summary>
        /// Returns tables only for requested IDs found among the user's devices. IDs that are
        /// filtered out, and devices for which getTripTables returns null, get no entry.
        /// </summary>
        public Dictionary<Guid, RTripTables> GetTripTables(Guid[] devicePelriMex, TimeParm time, string[] oparams, byte[] typePelriMex, int splitterIndex) {
            GetTrackTripParms parms;
            // Status conversion is always requested.
            bool convertStatuses = true;
            var devices = this.FilterDevices(this.EnumDevices(null), devicePelriMex).Values.ToArray();
            // If none of the IDs passes the filter, the method returns before opening a database
            // context.
            if (devices.Length == 0) {
                return new Dictionary<Guid, RTripTables>();
            }
         
                using (var ctx = Container.Resolve<DBStorage>()) {
                    // The parms cover every requested ID, including those the filter removed.
                    parms = new GetTrackTripParms(ctx, devicePelriMex, currentUser.AllowedOrg(RoleRights.ExtendedTripReport, this.settings.ID), Container.Resolve<IDataViewerFormatters>());
                }
             
                using (pc.Measure(settings.UID, $"ServiceAPI/GetTripTables", $"COUNT={devicePelriMex.Length}&SD={time.SD:s}&ED={time.ED:s}")) {
                    // Partitioning follows GetTrips, with each index range resolving its own
                    // address collection.
                    var partitions = Extenders.PartitionerScoped.Create(devices, 3, Container.Resolve<ISystemSettings>().ResourceSettings.MaxCPU, (items, from, to) => {
                        // The list is sized to the range length, to - from.
                        var result = new List<RTripTables>(to - from);
                        using (var addr = Container.Resolve<AddressBaseAga2.SettingsFindAddressCollection>()) {
                            for (int i = from; i < to; i++) {
                                var device = items[i];
                                var trips = getTripTables(parms, time, device, oparams, convertStatuses, splitterIndex, typePelriMex, addr);
                                if (trips != null) {
                                    result.Add(trips);
                                }
                            }
                            return result.ToArray();
                        }
                    })
                        .SelectMany(p => p)
                        .ToDictionary(p => p.ID);
                    return partitions;
                }

          
        }
        #endregion
    }
}
