using AutoGRAPHService;
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// The value conversions ClassFactory and the web service API call; in no file, written from their callers:
    /// times go out as seconds (a TimeSpan its length, a DateTime since 1970-01-01), a NaN or infinite double as 0,
    /// a set of up to four Guids as its first; the statuses of a parameter from its switch, off and geofence states.
    /// </summary>
    internal static class ServiceValueExtenders
    {
        static readonly DateTime Epoch = new(1970, 1, 1);

        internal static object FixObjectType(this TimeSpan ts) => (long)ts.TotalSeconds;

        internal static object FixObjectType(this DateTime dt, IDataViewerFormatters dvf) => (long)(dt - Epoch).TotalSeconds;

        internal static object Convert(this object value, DevPrmInfo prm, RTripStageArguments args) => value switch
        {
            DateTime dt => dt.FixObjectType(args.dataViewFormatters),
            TimeSpan ts => ts.FixObjectType(),
            double d => double.IsNaN(d) || double.IsInfinity(d) ? 0 : d,
            float f => float.IsNaN(f) || float.IsInfinity(f) ? 0 : f,
            Quadro<Guid> q => q.q1,
            Coordinates c => ClassFactory.RPoint(c),
            _ => value,
        };

        internal static Dictionary<DevPrmInfo, object> FixObjectTypes(this Dictionary<DevPrmInfo, object> values, RTripStageArguments args) =>
            values.ToDictionary(p => p.Key, p => p.Value.Convert(p.Key, args));

        internal static GetStatusResult getStatuses(this Dictionary<string, DevPrmInfo> parms, string name,
            Dictionary<int, GroupOrElementInfo[]> geofences, Dictionary<string, DevSwitchPrmStatusInfo[]> dynamicStatuses)
        {
            var r = new GetStatusResult();
            if (name == null || !parms.TryGetValue(name, out var p) || !p.hasStatuses) return r;
            r.Switch = dynamicStatuses != null && dynamicStatuses.TryGetValue(name, out var ds) ? ds : p.onStatusesInfo;
            r.Off = p.offStatusInfo?.FirstOrDefault();
            if (p.onStatusesDefined == StatusesDefinedType.GeoFence && geofences != null && geofences.Count > 0) r.GFs = geofences;
            var statuses = new List<RParameterStatus>();
            if (r.Off != null) statuses.Add(ClassFactory.RParameterStatus(0, r.Off.description));
            if (r.Switch != null)
                for (int i = 0; i < r.Switch.Length; i++) statuses.Add(ClassFactory.RParameterStatus(i + 1, r.Switch[i].description));
            if (r.GFs != null)
                statuses.AddRange(r.GFs.Where(g => g.Value.Length > 0).Select(g => ClassFactory.RParameterStatus(g.Key, g.Value)));
            r.Statuses = statuses.OrderBy(s => s.Value).ToArray();
            return r;
        }
    }
}
