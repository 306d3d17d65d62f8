using System.Linq;

namespace AutoGRAPH.Extensions.Extenders
{
    public static partial class ServiceExtenders
    {
        /// <summary>
        /// How the service's answers convert values (set once from the system settings at start).
        /// </summary>
        public static ConvertFlags ConvertFlags;

        /// <summary>The online answer with only the asked final values (all when none are asked).</summary>
        public static AutoGRAPHService.ROnlineInfo filterByParams(this AutoGRAPHService.ROnlineInfo r, string[] finalParams)
        {
            if (r?.Final != null && finalParams != null && finalParams.Length > 0)
                r.Final = r.Final.Where(p => finalParams.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
            return r;
        }

        /// <summary>
        /// The trips with only the asked stage parameters (their values, types and totals) and the asked totals; a
        /// list that is not given keeps all. A null answer (a device whose parameters failed the check) stays null.
        /// </summary>
        public static AutoGRAPHService.RTrips filterByParams(this AutoGRAPHService.RTrips r, string[] tripParams, string[] tripTotalParams)
        {
            if (r == null) return null;
            System.Collections.Generic.Dictionary<string, object> totals(System.Collections.Generic.Dictionary<string, object> d) =>
                d == null || tripTotalParams == null || tripTotalParams.Length == 0 ? d : d.Where(p => tripTotalParams.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
            r.Total = totals(r.Total);
            foreach (var trip in r.Trips ?? [])
            {
                trip.Total = totals(trip.Total);
                if (tripParams == null || tripParams.Length == 0) continue;
                foreach (var stage in trip.Stages ?? [])
                {
                    var keep = Enumerable.Range(0, stage.Params?.Length ?? 0).Where(i => tripParams.Contains(stage.Params[i])).ToArray();
                    stage.Params = keep.Select(i => stage.Params[i]).ToArray();
                    if (stage.ParamTypes != null) stage.ParamTypes = keep.Select(i => stage.ParamTypes[i]).ToArray();
                    if (stage.TotalTypes != null) stage.TotalTypes = keep.Select(i => stage.TotalTypes[i]).ToArray();
                    foreach (var item in stage.Items ?? [])
                        if (item.Values != null) item.Values = keep.Select(i => item.Values[i]).ToArray();
                    if (stage.Total != null) stage.Total = stage.Total.Where(p => tripParams.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value);
                }
            }
            return r;
        }
    }
}
