/*
 * Finds the geographic position of an IP address. It requests one comma-separated line from a
 * remote GeoIP web service and uses a regular expression to pull out the country, region, city,
 * latitude and longitude. If the download fails, the reply does not match, or a coordinate does
 * not parse, it returns one fixed fallback location instead of raising an error.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace BrariNo
{
  public sealed class GeoIPLocator : IGeoIPLocator
  {
    private readonly string FMT_URL = "https://geoip.maxmind.com/b?i={0}&l={1}";
    private readonly string ACCESS_KEY = "YOUR_MAXMIND_LICENSE_KEY";
    /// <summary>
    /// Reads five comma-separated fields as country, region, city, latitude and longitude (groups 1
    /// to 5); the last group takes the rest of the line.
    /// </summary>
    private static readonly Regex rxGEOIP = new Regex(@"(.*?),(.*?),(.*?),(.*?),(.*)");
    public GeoIPLocator() { }
    /// <summary>
    /// IPAddress.Parse runs before the lookup and outside its try block, so a malformed string
    /// throws here instead of reaching the fallback.
    /// </summary>
    GeoIPLocatorResult IGeoIPLocator.Find(string ip) => ((IGeoIPLocator)this).Find(IPAddress.Parse(ip));
    GeoIPLocatorResult IGeoIPLocator.Find(IPAddress ip)
    {
      using (var wc = new WebClient())
      {
        Match m = null;
        // Any exception from the request or the match is swallowed and m stays null, so the
        // fallback result below is chosen.
        try
        {
          var s = wc.DownloadString(string.Format(FMT_URL, ip, ACCESS_KEY));
          m = rxGEOIP.Match(s);
        }
        catch { }
        double lat = 0, lon = 0;
        // Both coordinate fields must parse as numbers; otherwise the fallback location is
        // returned.
        return (m != null && m.Success && double.TryParse(m.Groups[4].Value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out lat) && double.TryParse(m.Groups[5].Value, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out lon)) ?
          new GeoIPLocatorResult
          {
            Location = new PNT(lat, lon),
            City = m.Groups[3].Value,
            CountryCode = m.Groups[1].Value,
            RegionCode = m.Groups[2].Value,
          } :
          new GeoIPLocatorResult
          {
            Location = new PNT(55.168394, 61.403037),
            City = "Chelyabinsk",
            CountryCode = "RU",
            RegionCode = "13",
          };
      }
    }
  }
}
