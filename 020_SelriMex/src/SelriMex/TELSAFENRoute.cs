/*
 * Builds a route's forward and backward element lists, each a sequence of segments and stops,
 * either from database route points or from the node tree. The database path splits points by
 * direction, groups consecutive points into segments, optionally adds stops, and then checks that
 * adjacent elements join end to start, flipping elements where that helps. The node path reads the
 * elements back from named subgroups, so that Equals can compare a route built from the database
 * with one read from the tree.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

using GarraTix;
using DBHandler;

namespace SelriMex
{
    internal sealed class TELSAFENRoute
    {
        public string Name;
        public int    ID;
        public TELSAFENElement[] fwdSegAndStops = new TELSAFENElement[0];
        public TELSAFENElement[] bwdSegAndStops = new TELSAFENElement[0];

        public GroupOrElementInfo node;
        public Boolean            equals;

        public TELSAFENRoute(string Name, int ID)
        {
            this.Name = Name;
            this.ID   = ID;
        }

        public Boolean Equals(TELSAFENRoute s)
        {
            if (this == s) return true;
            return
                (String.Compare(this.Name, s.Name) == 0 && this.ID == s.ID &&
                TELSAFENElement.ArrayEquals(this.fwdSegAndStops, s.fwdSegAndStops) &&
                TELSAFENElement.ArrayEquals(this.bwdSegAndStops, s.bwdSegAndStops));
        }

        /// <summary>
        /// Direction 0 points form the forward list and direction 1 the backward list; points with
        /// any other direction are ignored.
        /// </summary>
        public void CreateSegmentsAndStops(ModComSettings s,
            IEnumerable<DBRoutePoint> points,
            Func<int, string, string, int, string> segmentNamer,
            Func<int, string, string> stopNamer,
            string str_IncorrectForwardSequence,
            string str_IncorrectBackwardSequence, List<string> errs)
        {

            var forward = points.Where(p => p.Direction == 0)
                .OrderBy(p => p.RPS_Index).ThenBy(p => p.RSP_Index).ToArray();
            this.fwdSegAndStops = this.createSegAndStops(s, forward, segmentNamer, stopNamer);
            // The join check runs only when segments are synchronized. Any pairs left unjoined are
            // appended to the formatted message, for example " (2, 3)".
            if (s.SyncSegments)
            {
                var q = this.correctSequence(this.fwdSegAndStops);
                if (!String.IsNullOrEmpty(q)) errs.Add(String.Format(str_IncorrectForwardSequence, this.Name) + q);
            }

            var backward = points.Where(p => p.Direction == 1)
                .OrderBy(p => p.RPS_Index).ThenBy(p => p.RSP_Index).ToArray();
            this.bwdSegAndStops = this.createSegAndStops(s, backward, segmentNamer, stopNamer);
            if (s.SyncSegments)
            {
                var q = this.correctSequence(this.bwdSegAndStops);
                if (!String.IsNullOrEmpty(q)) errs.Add(String.Format(str_IncorrectBackwardSequence, this.Name) + q);
            }
        }

        /// <summary>
        /// Mutates the array in place. The first pass looks at each adjacent pair and, when the end
        /// of the left element does not meet the start of the right one, reverses the right, the
        /// left or both, whichever makes them meet. Reversing the left element can undo its join
        /// with the element before it, so the second pass re-checks every pair after all flips and
        /// lists each one still broken as 1-based positions. Stops have equal first and last points
        /// and ignore reversal.
        /// </summary>
        string correctSequence(TELSAFENElement[] segAndStops)
        {
            for(int i = 0, e = 1; e < segAndStops.Length; e++)
            {
                if (segAndStops[i].LastCrds != segAndStops[e].FirstCrds)
                {
                    if (segAndStops[i].LastCrds == segAndStops[e].LastCrds)
                        segAndStops[e].ReverseCrds();
                    else if (segAndStops[i].FirstCrds == segAndStops[e].FirstCrds)
                        segAndStops[i].ReverseCrds();
                    else if (segAndStops[i].FirstCrds == segAndStops[e].LastCrds)
                    {
                        segAndStops[i].ReverseCrds();
                        segAndStops[e].ReverseCrds();
                    }
                }
                i++;
            }

            var sb = new StringBuilder();
            for(int i = 0, e = 1; e < segAndStops.Length; e++)
            {
                if(segAndStops[i].LastCrds != segAndStops[e].FirstCrds)
                    sb.AppendFormat(" ({0}, {1})", i+1, e+1);
                i++;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits the sorted points into runs of consecutive points sharing RPS_Index and
        /// Max_Speed; a run ends at i - 1 when point i starts a new one. Only runs of two or more
        /// points are emitted, so a single-point run adds neither its segment nor its stop.
        /// Example: RPS_Index values 1,1,2,2,2 give run 0..1 inside the loop and run 2..4 after it.
        /// </summary>
        TELSAFENElement[] createSegAndStops(
            ModComSettings s,
            DBRoutePoint[] points,
            Func<int, string, string, int, string> segmentNamer,
            Func<int, string, string> stopNamer)
        {
            var res = new List<TELSAFENElement>();
            int curr = 0;
            for (int i = 0, e = points.Length - 1; i <= e; i++)
            {
                if (points[curr].RPS_Index != points[i].RPS_Index || points[curr].Max_Speed != points[i].Max_Speed)
                {
                    var end = i - 1;

                    // A run that has a stop type point at its start gets the stop first, then the
                    // segment, so positions in the list count stops too.
                    if (curr < end)
                    {
                        if (s.SyncStops && points[curr].Type == 1) this.addStop(res, points, curr, s.StopRadius, stopNamer);
                        if (s.SyncSegments) this.addSegment(res, points, curr, end, s.SegmentDeviation, segmentNamer);
                    }

                    curr = i;
                }
            }
            // The last run never triggers the change test, so it is closed here; with no points
            // lend is -1 and nothing is added. Only this final run can also add a stop at its last
            // point.
            var lend = points.Length - 1;
            if (curr < lend)
            {
                if (s.SyncStops && points[curr].Type == 1) this.addStop(res, points, curr, s.StopRadius, stopNamer);
                if (s.SyncSegments) this.addSegment(res, points, curr, lend, s.SegmentDeviation, segmentNamer);
                if (s.SyncStops && points[lend].Type == 1) this.addStop(res, points, lend, s.StopRadius, stopNamer);
            }
            return res.ToArray();
        }

        /// <summary>
        /// Copies points start through end inclusive. The segment takes its speed from the first
        /// point, its deviation from the settings, and its name from the namer given the next
        /// 1-based position and the names of both end points.
        /// </summary>
        void addSegment(List<TELSAFENElement> segAndStops, DBRoutePoint[] points, int start, int end, Int32 deviation, Func<int, string, string, int, string> namer)
        {
            var crds = new Coordinates[end - start + 1];
            for (int i = start, j = 0; i <= end; i++, j++)
            {
                crds[j].longitude = points[i].Longitude;
                crds[j].latitude = points[i].Latitude;
            }

            segAndStops.Add(new TELSAFENRouteSegment(
                namer(segAndStops.Count+1, points[start].Name, points[end].Name, points[start].Max_Speed), 
                crds, deviation, points[start].Max_Speed));
        }

        void addStop(List<TELSAFENElement> segAndStops, DBRoutePoint[] points, int index, Int32 radius, Func<int, string, string> namer)
        {
            var p = points[index];
            segAndStops.Add(new TELSAFENRouteStop(
                namer(segAndStops.Count + 1, p.Name), p.Longitude, p.Latitude, radius));
        }

        /// <summary>
        /// Elements are read from the first child group whose name matches the configured forward
        /// or backward subgroup name; a missing subgroup leaves that direction's current list
        /// unchanged.
        /// </summary>
        public void CreateSegmentsAndStops(ModComSettings s, IZennoDor shellProvider, GroupOrElementInfo node)
        {
            if (node.Children != null)
            {
                var fwd = Array.Find(node.Children, n => n.Type == GroupNodeType.Group && n.Name == s.FwdSubgroupName);
                if (fwd != null) this.fwdSegAndStops = this.createSegAndStops(shellProvider, fwd);

                var bwd = Array.Find(node.Children, n => n.Type == GroupNodeType.Group && n.Name == s.BwdSubgroupName);
                if (bwd != null) this.bwdSegAndStops = this.createSegAndStops(shellProvider, bwd);
            }
        }

        /// <summary>
        /// Only item children with a polyline or point object become elements, in child order;
        /// other children are skipped, so the preset capacity is just an upper bound.
        /// </summary>
        TELSAFENElement[] createSegAndStops(IZennoDor shellProvider, GroupOrElementInfo group)
        {
            var res = new List<TELSAFENElement>();

            if (group.Children != null)
            {
                // One property object is reused for every item, and its type and value are read
                // after each GetProps call.
                var regProp = new RegistryProperty("SpeedMax");
                var regProps = new RegistryProperty[] { regProp };

                res.Capacity = group.Children.Length;
                var items = group.Children.Where<GroupOrElementInfo>((GroupOrElementInfo n) => n.Type == GroupNodeType.Item);
                foreach(var e in items)
                {
                    if (e.kmlObject is KML.KMLPolyline)
                    {
                        var polyline = e.kmlObject as KML.KMLPolyline;
                        var crds = new Coordinates[polyline.Points.Count];
                        for (int i = 0; i < polyline.Points.Count; i++)
                        {
                            crds[i].longitude = polyline.Points[i].Lng;
                            crds[i].latitude = polyline.Points[i].Lat;
                        }

                        // Speed stays 0 unless the registry returns an integer-typed property
                        // whose value is a Decimal, Int32 or Double; Convert.ToInt32 rounds
                        // fractional values to the nearest integer.
                        Int32 speed = 0;
                        shellProvider.PropertiesRegistry.GetProps(ElementType.Item, e.GUID, false, regProps, default(DateTime));
                        if (regProp.type == PropType.Integer)
                        {
                            object val = regProp.value;
                            if (val is Decimal || val is Int32 || val is Double) speed = Convert.ToInt32(val);
                        }

                        // The segment's deviation comes from the polyline's Exterior value,
                        // matching the deviation argument used on the database path.
                        res.Add(new TELSAFENRouteSegment(e.Name, crds, polyline.Exterior, speed));
                    }
                    else if (e.kmlObject is KML.KMLPoint)
                    {
                        var point = e.kmlObject as KML.KMLPoint;
                        res.Add(new TELSAFENRouteStop(e.Name, point.Lng, point.Lat, point.Radius));
                    }
                }
            }

            return res.ToArray();
        }
    }
}
