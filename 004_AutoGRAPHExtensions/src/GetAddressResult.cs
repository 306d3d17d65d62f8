/*
 * Wraps address lookup in a result that holds the found address and the distance reported by the
 * search, and formats an address as one line. A null address base, or a position at zero
 * coordinates, gives an empty result without searching: Address is null and Distance is 0.
 */
using System.Linq;
using AddressBaseAga2;
using GarraTix;
using NLog;

namespace AutoGRAPH.Extensions
{
    public class GetAddressResult
    {
        public readonly ResultFindAddress Address;
        public readonly int Distance;

        public GetAddressResult()
        {
        }

        public GetAddressResult(ResultFindAddress from, int distance)
        {
            Address = from;
            Distance = distance;
        }
    }

    public static class AddressBaseExtenders
    {
        public static GetAddressResult GetAddress(this SettingsFindAddressCollection addrBase, Coordinates c,
            int maxDistance)
        {
            if (addrBase == null || c.Equals2D(Coordinates.Empty))
                return new GetAddressResult();
            return GetAddress(addrBase, c.latitude, c.longitude, maxDistance);
        }

        /// <summary>Without a distance the search uses the address module's default threshold (ModComSettings: 200).</summary>
        public static GetAddressResult GetAddress(this SettingsFindAddressCollection addrBase, double lat, double lng,
            int maxDistance = 200)
        {
            if (addrBase == null || (lat == 0.0 && lng == 0.0))
                return new GetAddressResult();
            // Locking on the collection itself lets only one search run on it at a time across
            // threads.
            lock (addrBase)
            {
                // The search's nearest-square out value is stored as Distance unchanged.
                return new GetAddressResult(addrBase.SearchAddressByLocation(lat, lng, maxDistance, out _,
                        out var nearestSquareDistanceSq), nearestSquareDistanceSq);
            }
        }

        /// <summary>An address as one line: street, house, and the city when asked (066's rule journal, routing).</summary>
        public static string ToAddressString(this ResultFindAddress a, ILocale locale, bool withCity = false)
        {
            if (a == null)
                return "";
            // Empty parts are skipped: street "Main", an empty house and city "Rome" with withCity
            // give "Main, Rome".
            return string.Join(", ", new[] { a.Street, a.House, withCity ? a.City : null }.Where(p => !string.IsNullOrEmpty(p)));
        }
    }
}
