/*
 * Builds a detailed track report for one car over a period. Build asks the current trip selector
 * to fill a CarTrackResult's DataArrays, and asks again without the trip index when that yields no
 * trip ranges. It then loads the car and its organization from read-only storage, and copyValues
 * derives stages, notes, geofences, colors and optional properties from the filled data. Several
 * raw arrays are cleared from the result at the end. UpdateLastPositions is a separate later step
 * that fills online info only when Build did not. copyValues and getTripSplitters are protected,
 * so the multi-car builder reuses them.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using AddressBaseAga2;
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
using BrariNo;

namespace AutoGRAPH.Extensions.Builders
{
    public class CarTrackResultBuilder
    {
        protected readonly GlobalSettingsService currentSettings;
        /// <summary>
        /// The locale is read once here, so a later change to the service's current locale does not
        /// reach splitters built by this instance.
        /// </summary>
        protected readonly ILocale locale;
        private readonly ColoringSettingsConverter colorSettingsConverter;

        public CarTrackResultBuilder(GlobalSettingsService currentSettings)
        {
            this.currentSettings = currentSettings;
            this.locale = currentSettings.CurrentLocale;
            colorSettingsConverter = new ColoringSettingsConverter(currentSettings);
        }

        /// <summary>
        /// Основной метод возвращает подробный отчет по одной машине за период
        /// </summary>
        /// <param name="includeProps">Если истина, то включать в результат свойства организации и ТС</param>
        public CarTrackResult Build(Guid carUID, TimeParm time, int? splitTripIndex, Guid[] areaPelriMex, Guid[] otherCarPelriMex, bool includeProps)
        {
            var tripSelectorSettings = currentSettings.GetTripSelectorSettings(carUID);
            // A null splitTripIndex becomes -1 for both the result and the selector. result.Data
            // is handed to GetReportInfo below, which fills it.
            var result = new CarTrackResult(currentSettings, TimeSpan.Zero, getTripSplitters(tripSelectorSettings), splitTripIndex ?? -1, time.TZInfo)
            {
                Car = new DBCar { UID = carUID },
            };
            // Both bounds are shifted by the zone's base UTC offset, which ignores daylight
            // saving; with +03:00, a start of 10:00 becomes 13:00.
            var reportSpan = new ReportTimeSpan(time.SD.Add(time.TZInfo.BaseUtcOffset), time.ED.Add(time.TZInfo.BaseUtcOffset));

            var source = new SourceInfo(SourceType.DataBase) { dataBaseGuid = currentSettings.CurrentDeviceDatabase.GUID };

            // An empty geofence filter is turned into null before it reaches the selector, the
            // same way an empty other-car list is passed as null.
            if (areaPelriMex.Length == 0)
            {
                areaPelriMex = null;
            }

            using (currentSettings.pc.Measure(currentSettings.UID, "CarTrack", $"COUNT=1&SD={time.SD:s}&ED={time.ED:s}"))
            {
                {
                    using (var stg = GlobalSettings.Container.Resolve<DBStorageReadonly>())
                    {
                        var org = stg.Orgs.Include(p => p.Group).FirstOrDefault(p => p.UID == currentSettings.UID).ThrowIfNull(Localizer.Common.NothingFound);

                        using (GlobalSettings.Container.WithScope())
                        {
                            var localResult = currentSettings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(
                                currentSettings.CurrentDeviceSelector.GUID,
                                carUID,
                                result.Data,
                                source,
                                reportSpan,
                                splitTripIndex ?? -1,
                                null,
                                null,
                                result.GetTimeZone(),
                                otherCarPelriMex.Any() ? otherCarPelriMex : null,
                                areaPelriMex
                            );

                            // Если в проекте данные есть, но они не попадают в интервал (когда выбирают все) - то используем такое решение:
                            // Поскольку в result.Data ничего не попало, надо запросить снова за доступный в проекте интервал
                            if (result.Data.udt != null
                                && result.Data.udt.Length > 1
                                && splitTripIndex != null
                                && result.Data.tripRanges == null
                            )
                            {
                                // A fresh DataArrays replaces the partly filled one, so the second
                                // call, made with -1 in place of the requested index, does not mix
                                // with the first call's output.
                                result.Data = new DataArrays();

                                localResult = currentSettings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(
                                    currentSettings.CurrentDeviceSelector.GUID,
                                    carUID,
                                    result.Data,
                                    source,
                                    reportSpan,
                                    -1,
                                    null,
                                    null,
                                    result.GetTimeZone(),
                                    otherCarPelriMex.Any() ? otherCarPelriMex : null,
                                    areaPelriMex
                                );
                            }


                            // Online info is kept only when its final fields hold at least one
                            // entry. Otherwise OnlineInfo stays unset, and UpdateLastPositions can
                            // fill it later.
                            if (localResult?.masterOnlineInfo?.finalFields != null && localResult.masterOnlineInfo.finalFields.EntriesNum > 0)
                            {
                                result.OnlineInfo = localResult.masterOnlineInfo;
                            }
                        }

                        // First throws if no car with this UID is stored under this org (IDC must
                        // equal org.ID), so a car from another organization yields no report.
                        result.Car = stg.Cars.First(p => p.UID == carUID && p.IDC == org.ID);
                        result.TripColumns = result.Settings.GetGridColumns(result.Car.UID);

                        copyValues(stg, result, time, includeProps, org.UID, org.ShowProperties, org);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Derives the display fields from r.Data, which must already be filled. r.Car must be the
        /// stored record, because its IDC and ID feed the property and note queries.
        /// </summary>
        protected CarTrackResult copyValues(DBStorage stg, CarTrackResult r, TimeParm time, bool includeProps, Guid orgUID, string[] orgShowProperties, DBOrg org)
        {
            r.Parms = r.Data.tripPrmsGroupInfoArray ?? new DevPrmsGroupInfo[] { };
            r.Modules = currentSettings.GetStageModules().ToArray();
            // Tabular parameter groups are flattened once. Only parameters with statuses become
            // stages, and the same flat list later feeds the color settings.
            var ani = r.Data.tabularPrmsGroupInfoArray?.Flatten() ?? new DevPrmInfo[] { };
            r.Stages = ani.Where(p => p.hasStatuses).Select(p => new JCarTrackStage(p)).ToArray();
            r.ImageProps = currentSettings.GetImage(ElementType.Car, r.Car.UID);
            r.StageColumns = r.Car.GetColumns(stg, c => c.GridColumns);
            r.StageColumnWidths = org.GridColumns.OrDefault();

            if (includeProps)
            {
                updateProps(stg, r.Car.IDC, orgUID, orgShowProperties, r.Car.UID, r);
            }

            // Notes for the car between SD and ED are grouped by stage; three notes on stage A and
            // one on stage B give A mapped to three notes and B mapped to one.
            r.Notes = stg.GetNotes(r.Car.IDC, time.SD, time.ED, r.Car.ID).UpdateImages(currentSettings).GroupBy(p => p.Stage).ToDictionary(p => p.Key, p => p.ToArray());

            r.AssignedGeofences = getCarGeofences(r.Data.computeInfo?.initInfo.geoFenceArrays);

            r.ColorSettings = colorSettingsConverter.GetColorSettings(r.Data, ani);
            r.Ret = DateTime.Now;
            r.CarUTCOffset = time.TZInfo.BaseUtcOffset;
            r.TrackProps = colorSettingsConverter.GetMapSettings();

            // These raw arrays are cleared only after every call above that receives r.Data, so
            // the returned result carries the derived fields instead. Moving this block earlier
            // would hand those calls emptied arrays.
            r.Data.records = null;
            r.Data.llf = null;
            r.Data.supply = null;
            r.Data.flags = null;
            r.Data.cachedWeightArrays = null;
            r.Data.cachedLimitArrays = null;
            r.Data.canSetRecordsArray = null;

            return r;
        }

        /// <summary>
        /// Collects element-type nodes from both geofence sources and skips null node arrays.
        /// Distinct keeps a GUID found in both lists only once, and a null input gives an empty
        /// array.
        /// </summary>
        private Guid[] getCarGeofences(GeoFenceArrays gfa)
        {
            if (gfa == null)
            {
                return new Guid[0];
            }

            var r = new List<Guid>();

            if (gfa.geoFences != null)
            {
                foreach (var nodeArray in gfa.geoFences)
                {
                    if (nodeArray != null)
                    {
                        r.AddRange(nodeArray.Where(p => p.Type == GroupNodeType.Element).Select(p => p.GUID).ToArray());
                    }
                }
            }

            if (gfa.geoFencesFromProps != null)
            {
                r.AddRange(gfa.geoFencesFromProps.Where(p => p.Type == GroupNodeType.Element).Select(p => p.GUID).ToArray());
            }

            return r.Distinct().ToArray();
        }

        /// <summary>
        /// A result that already has online info from Build is returned untouched. Otherwise online
        /// info is queried for this one car, and OnlineInfo stays null if the lookup returns
        /// nothing.
        /// </summary>
        public CarTrackResult UpdateLastPositions(CarTrackResult r)
        {
            if (r.OnlineInfo != null)
            {
                return r;
            }

            using (var adressBase = GlobalSettings.Container.Resolve<SettingsFindAddressCollection>())
            {
                r.OnlineInfo = currentSettings
                    .GetOnlineInfo(new[] { r.Car.UID }, adressBase, r.GetTimeZone())?
                    .Values?
                    .FirstOrDefault();

                return r;
            }
        }

        /// <summary>
        /// VehicleRegNumber is always loaded alongside the org's shown properties. With
        /// showProperties ["Color"], both are queried; Props gets only VehicleRegNumber and
        /// PropsTable only Color. When props comes back null, both dictionaries are empty.
        /// </summary>
        private void updateProps(DBStorage stg, int orgID, Guid orgUID, string[] showProperties, Guid carUID, CarTrackResult r)
        {
            if (showProperties == null)
            {
                showProperties = new string[0];
            }

            var visibleProps = new[] { "VehicleRegNumber" };
            var showPropsLoad = visibleProps.Concat(showProperties).ToArray();

            var globalSettings = GlobalSettings.Container.Resolve<IGlobalSettingsContainer>().Get(orgUID);

            var props = stg.GetProperties(orgID, new[] { carUID }, showPropsLoad)
                .CombineWith(ElementType.Car, globalSettings, new[] { carUID }, showPropsLoad)
                .AsStrings(globalSettings)
                .IfFound(carUID, null);

            r.Props = props?.Where(p => visibleProps.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value) ?? new Dictionary<string, string>();
            r.PropsTable = props?.Where(p => showProperties.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value) ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Creates one splitter per entry of the settings' splitter array, numbered by position
        /// from 0. Null settings or a null array give an empty array.
        /// </summary>
        protected JTripSplitter[] getTripSplitters(GrpDevIndSettings tripSelectorSettings)
        {
            var r = tripSelectorSettings?.splittersArray.IfNotNull(sarr => Enumerable.Range(0, sarr.Length).Select(p => new JTripSplitter(p, sarr[p], locale)).ToArray());

            if (r == null)
            {
                r = new JTripSplitter[0];
            }

            return r;
        }
    }
}
