/*
 * Collects, once per track result, the data the trip builders need: the track points, module info,
 * UTC offset, columns, compute info, dynamic statuses, the distance parameter, formatters and
 * locale. The constructor also builds three lookup tables from integer IDs to JObjectImage, for
 * geofence types, geofences and route types, plus a map from route GUID to caption. GetImage reads
 * those tables by StatusesDefinedType.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.Localization;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using Map.Extensions.Extenders;
using Map.Extensions.Models;

namespace Map.Extensions {
    public class TripInitParms {
        internal readonly StageModuleInfo[] modules;
        internal readonly TrackPoint[] points;
        internal readonly TimeSpan UTCOffset;
        internal readonly JUserColumns columns;
        internal readonly InitComputeInfo initComputeInfo;
        internal readonly SortedDictionary<string, DevSwitchPrmStatusInfo[]> dynamicStatuses;
        internal readonly DevPrmInfo parmDistance;
        internal readonly IGlobalSettings settings;
        readonly Dictionary<int, JObjectImage> gfTypes;
        readonly Dictionary<int, JObjectImage> gfStatuses;
        readonly Dictionary<int, JObjectImage> statusTypes;
        internal readonly Dictionary<Guid, string> routes;
        internal readonly IDataViewerFormatters dataViewerFormatters;
        internal readonly CommonFields commonFields;
        internal readonly ILocale locale;
        internal readonly CarTrackFlags flags;
        /// <summary>
        /// A single comparer instance, created with these params and shared by everything that
        /// reads them.
        /// </summary>
        internal readonly TrackPointDateTimeComparer trackPointComparer = new TrackPointDateTimeComparer();

        public TripInitParms(CarTrackResult r, TrackPoint[] points, JUserColumns cols, CarTrackFlags flags, ILocale locale, IDataViewerFormatters dataViewerFormatters) {
            this.points = points;
            this.dataViewerFormatters = dataViewerFormatters;
            this.locale = locale;
            this.flags = flags;
            this.commonFields = locale.LocalizationStorage.CommonFields;

            this.modules = r.Modules;
            this.UTCOffset = r.UTCOffset;
            this.columns = cols;
            this.initComputeInfo = r.Data.computeInfo;
            this.settings = r.Settings;

            // Null statuses become an empty sorted dictionary, so readers need no null check.
            this.dynamicStatuses = r.Data.valArrays ?? new SortedDictionary<string, DevSwitchPrmStatusInfo[]>();
            // The first parameter named TotalDistance anywhere in the flattened parameter tree, or
            // null when there is none.
            this.parmDistance = r.Parms.Flatten().FirstOrDefault(p => p.name == "TotalDistance");

            // Custom-object settings are read at user level with Guid.Empty and inheritance, and
            // only entries marked visible go into the type tables.
            var m = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.CustomObjects, ElementType.User, Guid.Empty, InheritType.Inherit).OfType<ModComSettings>().FirstOrDefault();
            if (m != null) {
                this.gfTypes = m.types.Where(p => p.visible).GroupToDictionary(p => p.id, p => new JObjectImage(p, StatusesDefinedType.GeoFenceType));
                this.statusTypes = m.routeTypes.Where(p => p.visible).GroupToDictionary(p => p.id, p => new JObjectImage(p, StatusesDefinedType.RouteType));

                // Route captions come from the car's common RoutesSettings and are looked up only
                // when custom-object settings exist; without them, routes stays empty.
                var db = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Common, ElementType.Car, r.Car.UID, InheritType.Inherit).OfType<RoutesSettings>().FirstOrDefault();
                this.routes = db?.RoutesList.GroupToDictionary(p => p.RouteGuid, p => p.caption) ?? new Dictionary<Guid, string>();
            } else {
                // Both tables share one empty dictionary instance here.
                this.gfTypes = this.statusTypes = new Dictionary<int, JObjectImage>();
                this.routes = new Dictionary<Guid, string>();
            }
            // Geofence statuses are grouped by their integer value, and each value maps to the
            // geofence named by the q1 GUID of its first entry's key. An empty GUID, or one the
            // loaded geofences do not contain, stores null, so GetImage returns null for that
            // value just as it does for a missing one.
            this.gfStatuses = r.Data.computeInfo.initInfo.gfStatuses?.GroupBy(p => p.Value).ToDictionary(p => p.Key, p => {
                var entity = p.First().Key.q1;
                if (entity != Guid.Empty && r.Settings.GeoFences.ElementGuids.TryGetValue(entity, out var n)) {
                    return new JObjectImage(n, StatusesDefinedType.GeoFence, r.Settings.GetImage(ElementType.GeoObject, entity));
                } else {
                    return null;
                }
            }) ?? new Dictionary<int, JObjectImage>();
        }

        /// <summary>
        /// Returns the image for value from the table that matches elementType, or null when the
        /// value is absent or the type has no table.
        /// </summary>
        public JObjectImage GetImage(StatusesDefinedType elementType, int value) {
            switch (elementType) {
            case StatusesDefinedType.GeoFenceType:
                return this.gfTypes.TryGetValue(value, out var gft) ? gft : null;
            case StatusesDefinedType.GeoFence:
                return this.gfStatuses.TryGetValue(value, out var gf) ? gf : null;
            case StatusesDefinedType.RouteType:
                return this.statusTypes.TryGetValue(value, out var s) ? s : null;
            default:
                return null;
            }
        }
    }
}
