/*
 * Measures distances and directions between geographic coordinates in two ways. The fast methods
 * scale the longitude difference by a cosine looked up in a table at the latitude (or mean
 * latitude), treat the result as flat degrees, and convert with 111195.33 m per degree, which is
 * EarthRadius times DegToRad. The squared-degree helpers skip the square root so callers can
 * compare distances against a threshold converted once by MetersToSquaredDegrees. distanceBest and
 * distanceBestAlt instead use a haversine angle times a radius that depends on latitude and
 * azimuth. The static constructor fills the table before any member runs.
 */
using System;
using System.Collections.Generic;
using KML;
using GarraTix;

namespace ZennoDor.Extenders
{
    /// <summary>
    /// Pairs a list of option tree nodes with the focused node; nothing in this file fills or reads
    /// it.
    /// </summary>
    public sealed class GetModuleOptionsResult
    {
        public List<OptionsTreeViewNode> Nodes;
        public OptionsTreeViewNode FocusedNode;
    }

    /// <summary>
    /// Data for math extension methods.
    /// </summary>
    public static class MathematicExtenders
    {
        // Table of cos() values from 0°...90° with 0.01° step
        internal static readonly double[] CosTable;

        /// <summary>
        /// Entry f holds cos(f/100 degrees), so index 6000 gives cos 60° = 0.5 and index 9000 gives
        /// cos 90°. Any lookup index must stay within 0..9000.
        /// </summary>
        static MathematicExtenders()
        {
            CosTable = new double[9001];
            for (int f = 0; f <= 9000; ++f)
            {
                CosTable[f] = Math.Cos(f * 3.141592653589793 / 18000.0);
            }
        }

        // WGS84
        internal const double EarthRadius = 6371023.0;  // estimated Earth radius in meters
        internal const double DegToRad = 0.017453292519943295;  // degrees to radians
        internal const double HalfDegToRad = 0.008726646259971648;  // degrees to radians, halved
        internal const double EccentricitySquared = 0.006739496742337;
        /// <summary>
        /// Only distanceBest and distanceBestAlt read these three constants.
        /// </summary>
        internal const double CurvatureFactor = 6335151.566466321;
        internal const double OneMinusEccentricitySquared = 0.993260503257663;

        // returns the largest distance in meters from the target to the first and the last point of the section
        internal static double MaxDistanceToEnds(Coordinates[] cArr, int first, int last, Coordinates target)
        {
            double r = 0, o, f, p, j;
            // The index is the target latitude in hundredths of a degree, rounded; 45.123 gives
            // 4512.8, so index 4512. Every point is scaled by the target's cosine, not its own.
            o = CosTable[(int)Math.Abs(100.0 * target.latitude + 0.5)];
            int i = first;
            // Visits cArr[first], then cArr[last], then stops; when first >= last only cArr[first]
            // is checked.
            while (true)
            {
                f = (target.longitude - cArr[i].longitude) * o;
                p = target.latitude - cArr[i].latitude;
                j = f * f + p * p;
                if (j > r)
                    r = j;
                if (i >= last)
                    break;
                i = last;
            }
            // The maximum is chosen on squared values, which keeps the same order, and only the
            // winner is square-rooted and converted to meters.
            return Math.Sqrt(r) * EarthRadius * DegToRad;
        }

        // returns the largest distance in meters from the target to the points of the section from first to last
        internal static double MaxDistanceToPoints(Coordinates[] cArr, int first, int last, Coordinates target)
        {
            double r = 0, o, f, p, j;
            o = CosTable[(int)Math.Abs(100.0 * target.latitude + 0.5)];
            int i = first;
            // i++ < last compares before incrementing, so first=2, last=4 visits 2, 3 and 4; if
            // first > last only cArr[first] is visited.
            do
            {
                f = (target.longitude - cArr[i].longitude) * o;
                p = target.latitude - cArr[i].latitude;
                j = f * f + p * p;
                if (j > r)
                    r = j;
            }
            while (i++ < last);
            return Math.Sqrt(r) * EarthRadius * DegToRad;
        }

        // direction angle in radians from a to b
        internal static double DirectionAngle(this Coordinates a, Coordinates b)
        {
            // 50 times the latitude sum is 100 times the mean latitude; latitudes 40 and 42 give
            // index 4100, so cos 41°.
            double c = (b.longitude - a.longitude) * CosTable[(int)Math.Abs(50.0 * (a.latitude + b.latitude) + 0.5)];
            // Measured counterclockwise from east in -π..π: a point due north gives π/2, due west
            // gives π.
            return Math.Atan2(b.latitude - a.latitude, c);
        }

        /// <summary>
        /// Returns squared flat degrees with no square root, for comparing against
        /// MetersToSquaredDegrees of a distance limit.
        /// </summary>
        internal static double SquaredDegreeDistance(this Coordinates a, KMLSinglePoint b)
        {
            double c = (b.Lng - a.longitude) * CosTable[(int)Math.Abs(50.0 * (a.latitude + b.Lat) + 0.5)];
            double h = b.Lat - a.latitude;
            return c * c + h * h;
        }

        internal static double SquaredDegreeDistance(this Coordinates a, Coordinates b)
        {
            double c = (b.longitude - a.longitude) * CosTable[(int)Math.Abs(50.0 * (a.latitude + b.latitude) + 0.5)];
            double h = b.latitude - a.latitude;
            return c * c + h * h;
        }

        internal static double SquaredDegreesToMeters(this double a)
        {
            // Takes a squared degree distance: 4.0 gives sqrt 2.0, so 222390.66 m.
            return 111195.32807028669 * Math.Sqrt(a);
        }

        internal static double MetersToSquaredDegrees(this double a)
        {
            double h = 111195.32807028669;
            // Inverse of SquaredDegreesToMeters: 222390.66 m gives 4.0.
            return a * a / (h * h);
        }

        internal static double FastDistance(this Coordinates a, Coordinates b)
        {
            double c = (b.longitude - a.longitude) * CosTable[(int)Math.Abs(50.0 * (a.latitude + b.latitude) + 0.5)];
            double h = b.latitude - a.latitude;
            return 111195.32807028669 * Math.Sqrt(c * c + h * h);
        }

        internal static double FastDistanceAlt(this Coordinates a, Coordinates b)
        {
            double f, p;
            double o = (b.longitude - a.longitude) * CosTable[(int)Math.Abs(50.0 * (a.latitude + b.latitude) + 0.5)];
            p = a.altitude - b.altitude;
            f = b.latitude - a.latitude;
            // Degrees become meters before the altitude difference joins as a third axis.
            return Math.Sqrt((111195.32807028669 * 111195.32807028669) * (o * o + f * f) + p * p);
        }

        // converts a distance in meters to longitude and latitude offsets at the given point
        internal static Coordinates MetersToDegrees(this double a, Coordinates b)
        {
            // The first value is divided by the cosine, the second is not; 1000 m at latitude 60
            // gives 1000 / (111195.33 × 0.5) = 0.017987 and 1000 / 111195.33 = 0.0089932.
            return new Coordinates(a / (111195.32807028669 * CosTable[(int)Math.Abs(100.0 * b.latitude + 0.5)]), a / 111195.32807028669, 0.0);
        }

        // The same helpers under the names the data handler's files call them by
        internal static double GetDegree(Coordinates a, Coordinates b) => DirectionAngle(a, b);
        internal static Coordinates GetDegree(double a, Coordinates b) => MetersToDegrees(a, b);
        internal static double distanceFast(Coordinates a, Coordinates b) => FastDistance(a, b);
        internal static double distanceFastAlt(Coordinates a, Coordinates b) => FastDistanceAlt(a, b);
        /// <summary>
        /// Overloads that share a name forward to different helpers: the one-argument form converts
        /// meters to squared degrees, the two-point form measures squared degrees.
        /// </summary>
        internal static double DegreeDiscrepancy(double a) => MetersToSquaredDegrees(a);
        internal static double DegreeDiscrepancy(Coordinates a, Coordinates b) => SquaredDegreeDistance(a, b);
        internal static double MeterDistance(double a) => SquaredDegreesToMeters(a);
        internal static Coordinates MeterDistance(double a, Coordinates b) => MetersToDegrees(a, b);

        /// <summary>
        /// Computes the central angle with the haversine formula, then multiplies it by a radius
        /// that depends on the mean latitude and on the azimuth between the points.
        /// </summary>
        public static double distanceBest(this Coordinates c1, Coordinates c2)
        {
            double dLng = (c1.longitude - c2.longitude) * DegToRad;
            double sinLat = Math.Sin((c1.latitude - c2.latitude) * HalfDegToRad);
            double cosLat2 = Math.Cos(c2.latitude * DegToRad);
            double sinLng = Math.Sin(dLng / 2.0);
            double h = sinLat * sinLat + Math.Cos(c1.latitude * DegToRad) * cosLat2 * sinLng * sinLng;
            // Any h outside 0..1 returns 0 instead of reaching Asin.
            if (h < 0.0 || h > 1.0)
                return 0.0;

            double angle = 2.0 * Math.Asin(Math.Sqrt(h));
            // Equal points give angle 0, so sinAz is set to 0 instead of dividing by zero.
            double sinAz = angle != 0.0 ? cosLat2 * Math.Sin(dLng) / Math.Sin(angle) : 0.0;
            // Rounding can push sinAz just past ±1, where Math.Asin returns NaN.
            if (sinAz < -1.0)
                sinAz = -1.0;
            else if (sinAz > 1.0)
                sinAz = 1.0;

            double sinMid = Math.Sin((c1.latitude + c2.latitude) * HalfDegToRad);
            double w2 = 1.0 - EccentricitySquared * sinMid * sinMid;
            double w = Math.Sqrt(w2);
            double az = Math.Asin(sinAz);
            double sinA = Math.Sin(az);
            double cosA = Math.Cos(az);
            // Only sin² and cos² of the azimuth enter, so its sign does not matter.
            double radius = CurvatureFactor / (w2 * w) / (OneMinusEccentricitySquared * sinA * sinA / w2 + cosA * cosA);
            return angle * radius;
        }

        public static double distanceBestAlt(this Coordinates c1, Coordinates c2)
        {
            double alt = c2.altitude - c1.altitude;
            double dLng = (c1.longitude - c2.longitude) * DegToRad;
            double sinLat = Math.Sin((c1.latitude - c2.latitude) * HalfDegToRad);
            double cosLat2 = Math.Cos(c2.latitude * DegToRad);
            double sinLng = Math.Sin(dLng / 2.0);
            double h = sinLat * sinLat + Math.Cos(c1.latitude * DegToRad) * cosLat2 * sinLng * sinLng;
            // Returns the signed altitude difference c2 minus c1, which can be negative.
            if (h < 0.0 || h > 1.0)
                return alt;

            double angle = 2.0 * Math.Asin(Math.Sqrt(h));
            double sinAz = angle != 0.0 ? cosLat2 * Math.Sin(dLng) / Math.Sin(angle) : 0.0;
            if (sinAz < -1.0)
                sinAz = -1.0;
            else if (sinAz > 1.0)
                sinAz = 1.0;

            double sinMid = Math.Sin((c1.latitude + c2.latitude) * HalfDegToRad);
            double w2 = 1.0 - EccentricitySquared * sinMid * sinMid;
            double w = Math.Sqrt(w2);
            double az = Math.Asin(sinAz);
            double sinA = Math.Sin(az);
            double cosA = Math.Cos(az);
            double radius = CurvatureFactor / (w2 * w) / (OneMinusEccentricitySquared * sinA * sinA / w2 + cosA * cosA);
            double ground = angle * radius;
            // Ground distance and altitude difference combine as the two legs of a right triangle.
            return Math.Sqrt(ground * ground + alt * alt);
        }
    }
}
