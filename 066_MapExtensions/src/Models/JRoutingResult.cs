/*
 * Converts a routing result into serializable segments and steps, with times in whole seconds and
 * distances summed. JRoutingResult marks success by whether a segment array was supplied. Each
 * JRoutingSegment names its endpoints by address lookup and totals its steps. Each JRoutingStep
 * flattens its points into latitude/longitude pairs.
 */
using AddressBaseAga2;



using System;
using System.Linq;
using System.Globalization;

using GarraTix;
using BrariNo.GeoRouting;

using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;


namespace Map.Extensions.Models
{
    /// <summary>
    /// Time and distance shared by segments and steps; time is set in whole seconds.
    /// </summary>
    public abstract class JRoutingElement
    {
        public int time { get; set; }
        public double distance { get; set; }
    }

    public class JRoutingResult
    {
        public bool ok { get; set; }
        public string msg { get; set; }
        public JRoutingSegment[] segments { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE")]
        public JRoutingResult() { }

        public JRoutingResult(JRoutingSegment[] segments)
        {
            this.segments = segments;
            // A null segment array means failure and yields the localized route error with "No
            // route"; an empty array still counts as success.
            ok = this.segments != null;
            msg = ok ? "" : string.Format(Localizer.Common.RouteError, "No route");
        }
    }

    public class JRoutingSegment : JRoutingElement
    {
        public JRoutingStep[] steps { get; set; }
        public string from { get; set; }
        public string to { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE")]
        public JRoutingSegment() { }

        public JRoutingSegment(GRResultSegment seg, SettingsFindAddressCollection addrBase, ILocale locale)
        {
            // Steps with no distance or duration are left out of the totals, which then cover only
            // the steps that have values.
            var distances = seg.Steps.Where(p => p.Distance.HasValue).Select(p => p.Distance.Value).ToArray();
            var durations = seg.Steps.Where(p => p.Duration.HasValue).Select(p => p.Duration.Value).ToArray();


            // First() throws when the segment has no steps or its first step has no points, and
            // Last() below throws in the same way.
            var p1 = seg.Steps.First().Points.First();
            // Without an address match, the endpoint is shown as coordinates with seven decimals,
            // such as "55.7558000 / 37.6173000".
            from = addrBase.GetAddress(p1.Lat, p1.Lng)?.Address?.ToAddressString(locale)
                                     ?? p1.Lat.ToString("F7", CultureInfo.InvariantCulture) + " / " + p1.Lng.ToString("F7", CultureInfo.InvariantCulture);
            var p2 = seg.Steps.Last().Points.Last();
            to = addrBase.GetAddress(p2.Lat, p2.Lng)?.Address?.ToAddressString(locale)
                                     ?? p2.Lat.ToString("F7", CultureInfo.InvariantCulture) + " / " + p2.Lng.ToString("F7", CultureInfo.InvariantCulture);

            distance = distances.Any() ? distances.Sum(p => p) : 0.0;
            // Step durations are summed in seconds and then truncated, so 90.6 s and 30.7 s give
            // 121.
            time = durations.Any() ? (int)durations.Sum(p => p.TotalSeconds) : 0;
            steps = seg.Steps.Select(step => new JRoutingStep(step)).ToArray();
        }
    }


    public class JRoutingStep : JRoutingElement
    {
        public double[][] points { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE")]
        public JRoutingStep() { }

        internal JRoutingStep(GRResultStep step)
        {
            points = step.Points.Select(p => new[] { p.Lat, p.Lng }).ToArray();
            // A missing duration or distance becomes 0, and a duration is truncated to whole
            // seconds.
            time = step.Duration == null ? 0 : (int)step.Duration.Value.TotalSeconds;
            distance = step.Distance.GetValueOrDefault();
        }
    }
}
