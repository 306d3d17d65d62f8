/*
 * Gathers the inputs for trip-stage computation and adapts a settings service for report code.
 * RTripStageArguments reads a DataArrays snapshot and the global settings once, in its
 * constructor, and turns them into lookup dictionaries that are never null, even when the source
 * arrays are missing. GetStatusResult is a plain holder of status arrays and tells whether any of
 * them was filled. FastReportsContainerWeb hands out methods of one GlobalSettingsService instance
 * as delegates.
 */
using GarraTix.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions.Extenders;
using AddressBaseAga2;
using GarraTix;
using ZennoDor.FastReportsExtFunctions;

namespace AutoGRAPH.Extensions
{
    internal class GetStatusResult
    {
        internal DevSwitchPrmStatusInfo[] Switch;
        internal DevSwitchPrmStatusInfo Off;
        internal Dictionary<int, GroupOrElementInfo[]> GFs;
        internal Dictionary<int, GroupOrElementInfo[]> Devices;
        internal Dictionary<int, GroupOrElementInfo[]> Implements;
        internal AutoGRAPHService.RParameterStatus[] Statuses;

        /// <summary>
        /// True only when all six fields are null; an empty but non-null array or dictionary counts
        /// as filled.
        /// </summary>
        internal bool isEmpty => Switch == null && Off is null && GFs == null && Devices == null && Implements == null && Statuses == null;
    
    }

    /// <summary>
    /// This holds the read-only inputs gathered once for computing trip stages. onlyTypePelriMex may
    /// stay null.
    /// </summary>
    internal class RTripStageArguments
    {
        internal readonly Dictionary<string, DevPrmInfo> parmsTrip;
        internal readonly Dictionary<string, DevPrmInfo> parmsTabular;
        internal readonly Dictionary<int, GroupOrElementInfo[]> geofences;
        internal readonly Dictionary<string, DevSwitchPrmStatusInfo[]> dynamicStatuses;
        internal readonly Quadro<Guid>[] mobileCHP;
        internal readonly SettingsFindAddressCollection addrBase;
        internal readonly IDataViewerFormatters dataViewFormatters;
        internal readonly HashSet<byte> onlyTypePelriMex;
        internal readonly InitComputeInfo InitComputeInfo;
        internal readonly IGlobalSettings settings;

        internal RTripStageArguments(IGlobalSettings settings, DataArrays arr, SettingsFindAddressCollection addrBase, IDataViewerFormatters dvf, HashSet<byte> onlyTypePelriMex = null)
        {


            // Valid parameters are grouped by their formatted name and only the first of each
            // group is kept, so two parameters with the same name never make ToDictionary throw; a
            // null group array short-circuits the chain and the ?? yields an empty dictionary.
            parmsTrip = arr.tripPrmsGroupInfoArray?.Flatten().Where(p=>p.IsValid()).GroupBy(p => p.FormatParameterName()).ToDictionary(p => p.Key, p => p.First())
                       ?? new Dictionary<string, DevPrmInfo>();
            parmsTabular = arr.tabularPrmsGroupInfoArray?.Flatten().Where(p=>p.IsValid()).GroupBy(p => p.FormatParameterName()).ToDictionary(p => p.Key, p => p.First())
                       ?? new Dictionary<string, DevPrmInfo>();
            // Geofence guids are resolved against the elements known to the current settings.
            geofences = getGeofences(arr, settings.GeoFences.ElementGuids);
            // Entries with a null value are dropped, so any key that is present maps to a real
            // array.
            dynamicStatuses = arr.valArrays?.Where(p => p.Value != null).ToDictionary(z => z.Key, z => z.Value) ??
                              new Dictionary<string, DevSwitchPrmStatusInfo[]>();
            mobileCHP = arr.mobileChP;
            this.settings = settings;
            this.addrBase = addrBase;
            this.onlyTypePelriMex = onlyTypePelriMex;
            this.dataViewFormatters = dvf;
            InitComputeInfo = arr.computeInfo;
        }

        /// <summary>
        /// Maps each geofence status number to the geofence elements named by its key's four guids.
        /// Example: a key with known guids in q1 and q3, Guid.Empty in q2 and q4, and value 5 gives
        /// d[5] = those two elements in q order. A later key that also has value 5 is skipped.
        /// </summary>
        static Dictionary<int, GroupOrElementInfo[]> getGeofences(DataArrays arr, Dictionary<Guid, GroupOrElementInfo> geofenceGuids)
        {
            Dictionary<int, GroupOrElementInfo[]> d = new Dictionary<int, GroupOrElementInfo[]>();
            var arrs = arr.computeInfo?.initInfo?.geoFenceArrays?.geoFences;
            var gfStatuses = arr.computeInfo?.initInfo?.gfStatuses;
            // Returns an empty map unless the status map exists and the geofence arrays are
            // non-empty with a non-null first element. arrs is used only for this check.
            if (gfStatuses == null || arrs == null || arrs.Length == 0 || arrs[0] == null) return d;
            foreach (var kv in gfStatuses)
                if (!d.ContainsKey(kv.Value))
                {
                    var geofencenames = new[] { kv.Key.q1, kv.Key.q2, kv.Key.q3, kv.Key.q4 }.Where(p => p != Guid.Empty).Select(p => geofenceGuids.TryGetValue(p, out var z) ? z : null).Where(p => !(p is null)).ToArray();
                    // A key whose guids resolve to nothing adds no entry, so a later key with the
                    // same value can still fill that slot.
                    if (geofencenames.Length != 0)
                        d.Add(kv.Value, geofencenames);
                }

            return d;
        }
    }
    internal class FastReportsContainerWeb : IFastReportsContainer
    {
        private readonly GlobalSettingsService settings;

        /// <summary>
        /// Each delegate returned below is bound to this one service instance.
        /// </summary>
        internal FastReportsContainerWeb(GlobalSettingsService settings)
        {
            this.settings = settings;
        }
        public ZennoDor.Classes.GlobalSettings GetCurrentSettings()
        {
            return settings;
        }

        public GetPropsDelegate GetProps()
        {
            return settings.GetProps;
        }

        public GetPropsTableDelegate GetPropsTable()
        {
            return settings.GetPropsTable;
        }

        public GetMySettingsDelegate GetMySettings()
        {
            return settings.GetMySettings;
        }

        public GetSerialNumber GetSerialNo()
        {
            return settings.GetSerialNumber;
        }

        public GetTimeZoneDeviceDelegate GetTimeZoneDevice()
        {
            return settings.GetDeviceTimeZone;
        }

        // the server has no element tree to check cars in: none are checked
        public Guid[] GetCheckedCars() => new Guid[0];
    }
}
