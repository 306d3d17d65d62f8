/*
 * Builds track reports for many cars in one pass. A single multi-car TripsSelector call fills one
 * DataArrays per car. Each returned car that is stored under the current organization then gets a
 * CarTrackResult, filled through the inherited copyValues. Cars the selector does not return, or
 * that belong to another organization, are absent from the dictionary. The batch
 * UpdateLastPositions then refreshes online info for all listed cars with one lookup.
 */
using AddressBaseAga2;
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.TripsSelector;
using DBLayer;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPH.Extensions.Builders
{
    public class CarTracksResultBuilder : CarTrackResultBuilder
    {
        public CarTracksResultBuilder(GlobalSettingsService currentSettings) : base(currentSettings) { }

        public Dictionary<Guid, CarTrackResult> Build(Guid[] carUIDs, TimeParm time, int? splitTripIndex, Guid[] areaPelriMex, Guid[] otherCarPelriMex, bool includeProps)
        {
            if (areaPelriMex.Length == 0)
            {
                areaPelriMex = null;
            }

            var reportSpan = new ReportTimeSpan(time.SD.Add(time.TZInfo.BaseUtcOffset), time.ED.Add(time.TZInfo.BaseUtcOffset));
            // Each car gets a default MultiTripInfo and its own empty DataArrays. The selector
            // fills these per-car arrays, and they are read back by car key after the call.
            var multiInfos = carUIDs.ToDictionary(p => p, p => default(MultiTripInfo));
            var dataArraysDictIn = carUIDs.ToDictionary(p => p, p => new DataArrays());
            var resultDict = new Dictionary<Guid, CarTrackResult>();

            using (currentSettings.pc.Measure(currentSettings.UID, "CarTracks", $"COUNT={carUIDs.Length}&SD={time.SD:s}&ED={time.ED:s}"))
            {
                using (var stg = GlobalSettings.Container.Resolve<DBStorageReadonly>())
                {
                    var org = stg.Orgs
                        .Include(p => p.Group)
                        .FirstOrDefault(p => p.UID == currentSettings.UID)
                        .ThrowIfNull(Localizer.Common.NothingFound);

                    Dictionary<Guid, MultiTripInfo> localResult;

                    using (GlobalSettings.Container.WithScope())
                    {
                        var sources = carUIDs.ToDictionary(p => p, p => new SourceInfo(SourceType.DataBase)
                        {
                            dataBaseGuid = currentSettings.CurrentDeviceDatabase.GUID
                        });

                        localResult = currentSettings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(
                            currentSettings.CurrentDeviceSelector.GUID,
                            multiInfos,
                            true,
                            dataArraysDictIn,
                            sources,
                            reportSpan,
                            splitTripIndex ?? -1,
                            null,
                            null,
                            ImagesSize.Small,
                            ImagesSize.Small,
                            time.TZInfo,
                            null,
                            null,
                            null,
                            otherCarPelriMex.Any() ? otherCarPelriMex : null,
                            areaPelriMex
                        );
                    }

                    // A null answer from the selector ends the build with an empty dictionary.
                    if (localResult == null)
                    {
                        return new Dictionary<Guid, CarTrackResult>();
                    }

                    var uids = localResult.Select(p => p.Key).ToArray();

                    // Only cars stored under this org are loaded. Returned UIDs of other
                    // organizations therefore drop out at TryGetValue below, instead of throwing
                    // the way First does in the single-car Build.
                    var cars = stg.Cars
                        .Where(p => uids.Contains(p.UID) && p.IDC == org.ID)
                        .ToArray()
                        .ToSafeDictionary(p => p.UID);


                    foreach (var kv in localResult)
                    {
                        if (cars.TryGetValue(kv.Key, out var car))
                        {
                            var tripSelectorSettings = currentSettings.GetTripSelectorSettings(kv.Key);
                            // Car is already the stored record here, so copyValues can use its IDC
                            // and ID without another lookup.
                            var result = new CarTrackResult(currentSettings, TimeSpan.Zero, getTripSplitters(tripSelectorSettings), splitTripIndex ?? -1, time.TZInfo)
                            {
                                Car = car
                            };

                            if (dataArraysDictIn.TryGetValue(kv.Key, out var da))
                            {
                                result.Data = da;
                            }

                            var mti = kv.Value;
                            // The single-car rule applies here too: online info is kept only when
                            // its final fields have entries.
                            if (mti?.masterOnlineInfo?.finalFields != null && mti.masterOnlineInfo.finalFields.EntriesNum > 0)
                            {
                                result.OnlineInfo = mti.masterOnlineInfo;
                            }

                            copyValues(stg, result, time, includeProps, org.UID, org.ShowProperties, org);
                            resultDict.Add(kv.Key, result);
                        }
                    }

                    return resultDict;
                }
            }
        }

        /// <summary>
        /// Unlike the single-car version, this overwrites OnlineInfo for every car the lookup
        /// returns, even cars already filled by Build. Cars missing from the lookup keep their
        /// current value.
        /// </summary>
        public Dictionary<Guid, CarTrackResult> UpdateLastPositions(Dictionary<Guid, CarTrackResult> r)
        {
            if (r.Count == 0)
            {
                return r;
            }

            var carUIDs = r.Select(p => p.Key).ToArray();
            // The time zone of the first entry is used for the lookup of all the cars.
            var tzi = r.First().Value.GetTimeZone();

            using (var adressBase = GlobalSettings.Container.Resolve<SettingsFindAddressCollection>())
            {
                var onlineInfo = currentSettings.GetOnlineInfo(carUIDs, adressBase, tzi);
                // A null lookup leaves every result as it was.
                if (onlineInfo == null)
                {
                    return r;
                }

                foreach (var kv in r)
                {
                    if (kv.Value != null && onlineInfo.TryGetValue(kv.Key, out var onlineInfo2))
                    {
                        kv.Value.OnlineInfo = onlineInfo2;
                    };
                }

                return r;
            }
        }
    }
}
