/*
 * Runs a GPS track, or a pair of endpoints, against the vector maps the adapter supplies and turns
 * the map library's results back into plain arrays. Every track method follows the same path: it
 * copies the track into TrackPointDouble points while finding the track's bounding box, then
 * builds SettingsMapMatching from that box. It then hands the same point array to each map in
 * turn. Finally it reads speed limits, matched coordinates or street names out of that array or
 * out of the collected street list. Routing methods instead ask each map for a route and convert
 * the chosen RoutingPointDouble points into Coordinates. Cancellation is checked between maps and
 * is also given to the library through an abort delegate.
 */
using Maler;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ZennoDor.Classes
{
    public class MapOperation
    {
        /// <summary>
        /// Source of vector maps for every public method. When it is null, each method returns null
        /// or does nothing, and its inputs stay untouched.
        /// </summary>
        private IMapAdapter _mapAdapter;

        public MapOperation(IMapAdapter adapter)
        {
            _mapAdapter = adapter;
        }

        /// <summary>
        /// Returns one speed limit in km/h per track point, in track order. It returns null when
        /// the adapter, the track or the map list is missing or empty, or when cancellation is seen
        /// after matching. The caller's track is only read here, while GetSpeedLimitMapMatching
        /// also writes the matched positions back.
        /// </summary>
        public int[] GetArraySpeedLimit(GarraTix.IZennoDor shellProvider, GarraTix.Coordinates[] arrayTrack,
            double deviation, int maxSpeed, CancellationToken cancellationToken)
        {
            // Each guard level falls through to the single null return at the end, so every
            // missing input gives the same result.
            if (_mapAdapter != null)
            {
                if (arrayTrack != null)
                {
                    if (arrayTrack.Length > 0)
                    {
                        // Maps are fetched from the adapter on every call; this class keeps no map
                        // between calls.
                        Maler.IVectorMap[] vectorMaps = _mapAdapter.GetVectorMaps(shellProvider, cancellationToken);
                        if (vectorMaps != null)
                        {
                            if (vectorMaps.Length > 0)
                            {
                                // This array is the only channel through which matching results
                                // come back: the library writes into it and the loops below read
                                // it.
                                var arrayTrackDouble = new GeoClasses.TrackPointDouble[arrayTrack.Length];

                                // The start values are the opposite extremes, so the first point
                                // always replaces all four. For example, points (10, 20) and (12,
                                // 18) give minLat 10, maxLat 12, minLon 18 and maxLon 20.
                                double maxLat = double.MinValue;
                                double minLat = double.MaxValue;
                                double maxLon = double.MinValue;
                                double minLon = double.MaxValue;
                                for (int i = 0; i < arrayTrack.Length; i++)
                                {
                                    var lat = arrayTrack[i].latitude;
                                    var lon = arrayTrack[i].longitude;
                                    if (maxLat < lat)
                                    {
                                        maxLat = lat;
                                    }

                                    if (minLat > lat)
                                    {
                                        minLat = lat;
                                    }

                                    if (maxLon < lon)
                                    {
                                        maxLon = lon;
                                    }

                                    if (minLon > lon)
                                    {
                                        minLon = lon;
                                    }

                                    arrayTrackDouble[i] = new GeoClasses.TrackPointDouble(lat, lon, true);
                                }

                                // The argument order is min latitude, min longitude, max latitude,
                                // max longitude; keep it in step with the constructor's
                                // parameters.
                                var settingsMapMatching = new
                                    Maler.SettingsMapMatching(minLat, minLon, maxLat, maxLon);

                                // Every map works on the same array, so whatever one map writes is
                                // visible to the next map and to the read-back below. The order of
                                // vectorMaps can therefore matter.
                                for (int i = 0; i < vectorMaps.Length; i++)
                                {
                                    // Checked before each map, so a cancel stops any further maps;
                                    // the map already running only gets the abort delegate set up
                                    // in MapMatching.
                                    if (cancellationToken.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    MapMatching(vectorMaps[i], arrayTrackDouble, deviation, settingsMapMatching,
                                        cancellationToken);
                                }

                                // Cancellation discards partial work: null is returned even if
                                // some maps had already finished matching.
                                if (cancellationToken.IsCancellationRequested)
                                {
                                    return null;
                                }
                                var speedTrack = new int[arrayTrack.Length];
                                for (int i = 0; i < arrayTrack.Length; i++)
                                {
                                    int speed = arrayTrackDouble[i].SpeedLineKmH;
                                    // int.MaxValue is treated as a point with no limit of its own
                                    // and is replaced by maxSpeed. For example, speeds {60,
                                    // int.MaxValue} with maxSpeed 90 give {60, 90}.
                                    if (speed == int.MaxValue)
                                        speedTrack[i] = maxSpeed;
                                    else
                                        speedTrack[i] = speed;
                                }

                                return speedTrack;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as GetArraySpeedLimit, but it also overwrites the caller's arrayTrack with
        /// the matched coordinates. On success the input array changes in place; on any null return
        /// it is left as it was.
        /// </summary>
        public int[] GetSpeedLimitMapMatching(GarraTix.IZennoDor shellProvider,
            GarraTix.Coordinates[] arrayTrack, double deviation, int maxSpeed, CancellationToken cancellationToken)
        {
            if (_mapAdapter != null)
            {
                if (arrayTrack != null)
                {
                    if (arrayTrack.Length > 0)
                    {
                        Maler.IVectorMap[] vectorMaps = _mapAdapter.GetVectorMaps(shellProvider, cancellationToken);
                        if (vectorMaps != null)
                        {
                            if (vectorMaps.Length > 0)
                            {
                                var arrayTrackDouble = new GeoClasses.TrackPointDouble[arrayTrack.Length];

                                double maxLat = double.MinValue;
                                double minLat = double.MaxValue;
                                double maxLon = double.MinValue;
                                double minLon = double.MaxValue;
                                for (int i = 0; i < arrayTrack.Length; i++)
                                {
                                    var lat = arrayTrack[i].latitude;
                                    var lon = arrayTrack[i].longitude;
                                    if (maxLat < lat)
                                    {
                                        maxLat = lat;
                                    }

                                    if (minLat > lat)
                                    {
                                        minLat = lat;
                                    }

                                    if (maxLon < lon)
                                    {
                                        maxLon = lon;
                                    }

                                    if (minLon > lon)
                                    {
                                        minLon = lon;
                                    }

                                    arrayTrackDouble[i] = new GeoClasses.TrackPointDouble(lat, lon, true);
                                }

                                var settingsMapMatching = new
                                    Maler.SettingsMapMatching(minLat, minLon, maxLat, maxLon);

                                for (int i = 0; i < vectorMaps.Length; i++)
                                {
                                    if (cancellationToken.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    MapMatching(vectorMaps[i], arrayTrackDouble, deviation, settingsMapMatching,
                                        cancellationToken);
                                }

                                if (cancellationToken.IsCancellationRequested)
                                {
                                    return null;
                                }
                                // Speeds and coordinates are read in the same pass, so index i of
                                // the result always matches index i of the updated track.
                                var speedTrack = new int[arrayTrack.Length];
                                for (int i = 0; i < arrayTrack.Length; i++)
                                {
                                    var pt = arrayTrackDouble[i];
                                    // Writing through the array element changes the caller's own
                                    // array, not a copy.
                                    arrayTrack[i].latitude = pt.Latitude;
                                    arrayTrack[i].longitude = pt.Longitude;
                                    int speed = pt.SpeedLineKmH;
                                    if (speed == int.MaxValue)
                                        speedTrack[i] = maxSpeed;
                                    else
                                        speedTrack[i] = speed;
                                }

                                return speedTrack;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the caller's track onto the maps in place and returns nothing. A null adapter, a
        /// null or empty track, missing maps or cancellation all leave the coordinates unchanged,
        /// with no signal to the caller.
        /// </summary>
        public void MapMatching(GarraTix.IZennoDor shellProvider, GarraTix.Coordinates[] arrayTrack,
            double deviation, CancellationToken cancellationToken)
        {
            if (_mapAdapter != null)
            {
                if (arrayTrack != null)
                {
                    if (arrayTrack.Length > 0)
                    {
                        Maler.IVectorMap[] vectorMaps = _mapAdapter.GetVectorMaps(shellProvider, cancellationToken);
                        if (vectorMaps != null)
                        {
                            if (vectorMaps.Length > 0)
                            {
                                var arrayTrackDouble = new GeoClasses.TrackPointDouble[arrayTrack.Length];

                                double maxLat = double.MinValue;
                                double minLat = double.MaxValue;
                                double maxLon = double.MinValue;
                                double minLon = double.MaxValue;
                                for (int i = 0; i < arrayTrack.Length; i++)
                                {
                                    var lat = arrayTrack[i].latitude;
                                    var lon = arrayTrack[i].longitude;
                                    if (maxLat < lat)
                                    {
                                        maxLat = lat;
                                    }

                                    if (minLat > lat)
                                    {
                                        minLat = lat;
                                    }

                                    if (maxLon < lon)
                                    {
                                        maxLon = lon;
                                    }

                                    if (minLon > lon)
                                    {
                                        minLon = lon;
                                    }

                                    arrayTrackDouble[i] = new GeoClasses.TrackPointDouble(lat, lon, true);
                                }

                                var settingsMapMatching = new
                                    Maler.SettingsMapMatching(minLat, minLon, maxLat, maxLon);

                                for (int i = 0; i < vectorMaps.Length; i++)
                                {
                                    if (cancellationToken.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    MapMatching(vectorMaps[i], arrayTrackDouble, deviation, settingsMapMatching,
                                        cancellationToken);
                                }

                                // Returning here skips the copy-back, so a cancelled run leaves
                                // the caller's coordinates as they were rather than half-matched.
                                if (cancellationToken.IsCancellationRequested)
                                {
                                    return;
                                }

                                // Copies every point, including points the maps may not have
                                // moved, so the track keeps its length and order.
                                for (int i = 0; i < arrayTrack.Length; ++i)
                                {
                                    var pt = arrayTrackDouble[i];
                                    arrayTrack[i].latitude = pt.Latitude;
                                    arrayTrack[i].longitude = pt.Longitude;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names the street under each track point, using the single map from GetVectorMapPlaton
        /// rather than the whole map list. It returns null when nothing was reported, including
        /// when the adapter, track or map is missing. No cancellation check follows the matching,
        /// so whatever the library reported is still turned into names.
        /// </summary>
        public string[] ReportPlaton(GarraTix.IZennoDor shellProvider,
            GarraTix.Coordinates[] arrayTrack, double deviation, CancellationToken cancellationToken)
        {
            // Filled only by the private MapMatching overload and empty on every early exit. That
            // makes the Count test below the sole success check and ensures arrayTrack is non-null
            // when it is read there.
            List<GeoClasses.ReportStreets> streets = new List<GeoClasses.ReportStreets>();

            if (_mapAdapter != null)
            {
                if (arrayTrack != null)
                {
                    if (arrayTrack.Length > 0)
                    {
                        var vectorMap = _mapAdapter.GetVectorMapPlaton(shellProvider, cancellationToken);
                        if (vectorMap != null)
                        {
                            var arrayTrackDouble = new GeoClasses.TrackPointDouble[arrayTrack.Length];

                            double maxLat = double.MinValue;
                            double minLat = double.MaxValue;
                            double maxLon = double.MinValue;
                            double minLon = double.MaxValue;
                            for (int i = 0; i < arrayTrack.Length; i++)
                            {
                                var lat = arrayTrack[i].latitude;
                                var lon = arrayTrack[i].longitude;
                                if (maxLat < lat)
                                {
                                    maxLat = lat;
                                }

                                if (minLat > lat)
                                {
                                    minLat = lat;
                                }

                                if (maxLon < lon)
                                {
                                    maxLon = lon;
                                }

                                if (minLon > lon)
                                {
                                    minLon = lon;
                                }

                                arrayTrackDouble[i] = new GeoClasses.TrackPointDouble(lat, lon, true);
                            }

                            var settingsMapMatching = new
                                Maler.SettingsMapMatching(minLat, minLon, maxLat, maxLon);

                            // Only one map is used here, so there is no per-map cancellation loop;
                            // the abort delegate is the only way to stop early.
                            MapMatching(vectorMap, arrayTrackDouble, deviation, streets,
                                settingsMapMatching, cancellationToken);
                        }
                    }
                }
            }

            // Each report covers an inclusive range of track indices. For example, with 5 points,
            // street A on 0..2 and street B on 2..4 give [A, A, B, B, B], because later reports
            // overwrite earlier ones where ranges overlap. Points that no report covers stay null.
            if (streets.Count > 0)
            {
                int size = arrayTrack.Length;
                var arrayStrings = new string[size];
                int count = streets.Count;
                for (int i = 0; i < count; i++)
                {
                    var street = streets[i];
                    int from = street.StartIndex;
                    int to = street.EndIndex;
                    // Both ends are inclusive, and the indices are used as given, so they must lie
                    // within the track's length.
                    for (int j = from; j <= to; j++)
                    {
                        arrayStrings[j] = street.Street;
                    }
                }

                return arrayStrings;
            }

            return null;
        }

        /// <summary>
        /// Works like ReportPlaton but runs every map from GetVectorMaps and appends their reports
        /// to one list in map order. Where two maps cover the same point, the later map's street
        /// name wins. Cancellation stops further maps, but what earlier maps reported is still
        /// returned.
        /// </summary>
        public string[] ReportStreets(GarraTix.IZennoDor shellProvider,
            GarraTix.Coordinates[] arrayTrack, double deviation, CancellationToken cancellationToken)
        {
            List<GeoClasses.ReportStreets> streets = new List<GeoClasses.ReportStreets>();

            if (_mapAdapter != null)
            {
                if (arrayTrack != null)
                {
                    if (arrayTrack.Length > 0)
                    {
                        Maler.IVectorMap[] vectorMaps = _mapAdapter.GetVectorMaps(shellProvider, cancellationToken);
                        if (vectorMaps != null)
                        {
                            if (vectorMaps.Length > 0)
                            {
                                var arrayTrackDouble = new GeoClasses.TrackPointDouble[arrayTrack.Length];

                                double maxLat = double.MinValue;
                                double minLat = double.MaxValue;
                                double maxLon = double.MinValue;
                                double minLon = double.MaxValue;
                                for (int i = 0; i < arrayTrack.Length; i++)
                                {
                                    var lat = arrayTrack[i].latitude;
                                    var lon = arrayTrack[i].longitude;
                                    if (maxLat < lat)
                                    {
                                        maxLat = lat;
                                    }

                                    if (minLat > lat)
                                    {
                                        minLat = lat;
                                    }

                                    if (maxLon < lon)
                                    {
                                        maxLon = lon;
                                    }

                                    if (minLon > lon)
                                    {
                                        minLon = lon;
                                    }

                                    arrayTrackDouble[i] = new GeoClasses.TrackPointDouble(lat, lon, true);
                                }

                                var settingsMapMatching = new
                                    Maler.SettingsMapMatching(minLat, minLon, maxLat, maxLon);

                                for (int i = 0; i < vectorMaps.Length; i++)
                                {
                                    if (cancellationToken.IsCancellationRequested)
                                    {
                                        break;
                                    }

                                    MapMatching(vectorMaps[i], arrayTrackDouble, deviation, streets,
                                        settingsMapMatching, cancellationToken);
                                }
                            }
                        }
                    }
                }
            }

            // Same range-filling step as in ReportPlaton: inclusive StartIndex..EndIndex, later
            // reports win, and uncovered points stay null.
            if (streets.Count > 0)
            {
                int size = arrayTrack.Length;
                var arrayStrings = new string[size];
                int count = streets.Count;
                for (int i = 0; i < count; i++)
                {
                    var street = streets[i];
                    int from = street.StartIndex;
                    int to = street.EndIndex;
                    for (int j = from; j <= to; j++)
                    {
                        arrayStrings[j] = street.Street;
                    }
                }

                return arrayStrings;
            }

            return null;
        }

        /// <summary>
        /// Asks every map for a route between the two points and keeps the one whose last point has
        /// the smallest Distance, treating that value as the route's total length. For example,
        /// routes ending at 1200 and 950 pick the 950 one. The strict less-than lets the earlier
        /// map win a tie.
        /// </summary>
        public GarraTix.Coordinates[] GetRouteVectorMap(GarraTix.IZennoDor shellProvider,
            double startLat, double startLng, double endLat, double endLng,
            GarraTix.SettingsRouteVectorMap settingsRouteVectorMap, CancellationToken cancellationToken)
        {
            // A null adapter is folded into a null map list, so both cases end in the same null
            // return.
            var maps = _mapAdapter != null ? _mapAdapter.GetVectorMaps(shellProvider, cancellationToken) : null;

            if (maps != null)
            {
                if (maps.Length > 0)
                {
                    double minRangeMeters = double.MaxValue;
                    GeoClasses.RoutingPointDouble[] result = null;
                    for (int i = 0; i < maps.Length; i++)
                    {
                        // Cancelling drops even a route already chosen, so callers never get a
                        // result built from only some of the maps.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            result = null;
                            break;
                        }

                        var route = GetRouteVectorMap(maps[i], startLat, startLng,
                            endLat, endLng, settingsRouteVectorMap, cancellationToken);

                        if (route != null)
                        {
                            // Empty routes are skipped, because Last() would throw on them and
                            // they have no length to compare.
                            if (route.Length > 0)
                            {
                                if (route.Last().Distance < minRangeMeters)
                                {
                                    minRangeMeters = route.Last().Distance;
                                    result = route;
                                }
                            }
                        }
                    }

                    if (result != null)
                    {
                        // Only latitude and longitude are copied; Distance and any other per-point
                        // data from the router are dropped.
                        var arrayRoute = new GarraTix.Coordinates[result.Length];
                        for (int i = 0; i < result.Length; i++)
                        {
                            arrayRoute[i].longitude = result[i].Longitude;
                            arrayRoute[i].latitude = result[i].Latitude;
                        }

                        return arrayRoute;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Routes on one map, picked by file name, instead of comparing all maps. Unlike the other
        /// overload, an empty route comes back as an empty array rather than null. Cancellation
        /// here rests on the abort delegate alone.
        /// </summary>
        public GarraTix.Coordinates[] GetRouteVectorMap(GarraTix.IZennoDor shellProvider,
            string fileName, double startLat, double startLng, double endLat, double endLng,
            GarraTix.SettingsRouteVectorMap settingsRouteVectorMap, CancellationToken cancellationToken)
        {
            var map = _mapAdapter != null
                ? _mapAdapter.GetVectorMap(shellProvider, fileName, cancellationToken)
                : null;

            if (map != null)
            {
                var vectorPoints = GetRouteVectorMap(map, startLat, startLng,
                    endLat, endLng, settingsRouteVectorMap, cancellationToken);

                if (vectorPoints != null)
                {
                    var arrayRoute = new GarraTix.Coordinates[vectorPoints.Length];
                    for (int i = 0; i < vectorPoints.Length; i++)
                    {
                        arrayRoute[i].longitude = vectorPoints[i].Longitude;
                        arrayRoute[i].latitude = vectorPoints[i].Latitude;
                    }
                    return arrayRoute;
                }
            }

            return null;
        }

        // --------------------------------------------------------------------

        private void MapMatching(Maler.IVectorMap map, GeoClasses.TrackPointDouble[] arrayTrackDouble,
            double deviation, Maler.SettingsMapMatching settingsMapMatching, CancellationToken cancellationToken)
        {
            // Skipping without a signal lets the caller's loop continue over the remaining maps.
            if (map == null || arrayTrackDouble == null || arrayTrackDouble.Length == 0)
            {
                return;
            }

            // Wraps the token as a delegate, which gives the library a way to see cancellation
            // while it runs, not only between maps.
            Maler.AbortDelegate abortDelegate = () => cancellationToken.IsCancellationRequested;
            // levelOfDetail is set to 0 on both matching paths; the routing path leaves it at the
            // settings' default.
            Maler.SettingsVectorMaps settingsMap = new Maler.SettingsVectorMaps()
            {
                levelOfDetail = 0,
                ExternalAbortDelegate = abortDelegate,
            };

            // Nothing is returned: results go into arrayTrackDouble, which the public methods read
            // back afterwards.
            map.MapMatchingAlgorithm(arrayTrackDouble, deviation, settingsMap, settingsMapMatching);
        }

        private void MapMatching(Maler.IVectorMap map, GeoClasses.TrackPointDouble[] arrayTrackDouble,
            double deviation, List<GeoClasses.ReportStreets> streets,
            Maler.SettingsMapMatching settingsMapMatching, CancellationToken cancellationToken)
        {
            if (map == null || arrayTrackDouble == null || arrayTrackDouble.Length == 0)
            {
                return;
            }

            Maler.AbortDelegate abortDelegate = () => cancellationToken.IsCancellationRequested;
            Maler.SettingsVectorMaps settingsMap = new Maler.SettingsVectorMaps()
            {
                levelOfDetail = 0,
                ExternalAbortDelegate = abortDelegate,
            };

            // Same setup as the other overload, but this algorithm returns street reports instead
            // of writing speeds into the points.
            var result = map.ReportStreetsAlgorithm(arrayTrackDouble, deviation, settingsMap, settingsMapMatching);

            // A null or empty result adds nothing, so a map with no streets along the track leaves
            // the shared list unchanged.
            if (result != null)
            {
                if (result.Count > 0)
                {
                    // Reports are appended, not merged, so ranges from several maps can overlap;
                    // write order settles the overlap later.
                    streets.AddRange(result);
                }
            }
        }

        /// <summary>
        /// Converts the public route settings into the library's SettingsGetRoute and runs routing
        /// on one map. It returns null only when the map is null; otherwise it returns whatever the
        /// library gives back.
        /// </summary>
        private GeoClasses.RoutingPointDouble[] GetRouteVectorMap(Maler.IVectorMap map, double startLat,
            double startLng, double endLat, double endLng,
            GarraTix.SettingsRouteVectorMap settingsRouteVectorMap,
            CancellationToken cancellationToken)
        {
            if (map == null)
            {
                return null;
            }

            Maler.AbortDelegate abortDelegate = () => cancellationToken.IsCancellationRequested;
            Maler.SettingsVectorMaps settingsMap = new Maler.SettingsVectorMaps()
            {
                ExternalAbortDelegate = abortDelegate
            };

            // Only Shortest and Fastest are mapped; any other value leaves typeModeGetRoute at its
            // default in SettingsGetRoute.
            var typeMode = settingsRouteVectorMap.typeModeRouteVectorMap;
            var setttingsGetRoute = new Maler.SettingsGetRoute()
            {
                IsEnabledOneNode = settingsRouteVectorMap.IsEnabledOneNode
            };
            if (typeMode == GarraTix.TypeModeRouteVectorMap.Shortest)
            {
                setttingsGetRoute.typeModeGetRoute = Maler.TypeModeGetRoute.Shortest;
            }
            else if (typeMode == GarraTix.TypeModeRouteVectorMap.Fastest)
            {
                setttingsGetRoute.typeModeGetRoute = Maler.TypeModeGetRoute.Fastest;
            }

            // The library takes longitude before latitude for each endpoint, the reverse of this
            // method's parameters; keep that order when editing the call.
            return map
                .GetRoutingFromGraphMap(settingsMap, startLng,
                    startLat, endLng, endLat, setttingsGetRoute);
        }
    }
}
