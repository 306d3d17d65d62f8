/*
 * Holds small types used by geocoding and KML editing. GeoCoderResult is one display address with
 * its city and coordinates, and GeoResponse carries either a result array or error text.
 * UrlLauncher opens a URL through the operating system shell. KmlFeatureCopier clones a KML geo
 * object and its style and links them by style ID, giving the clone a new GUID. From it, it
 * derives a centroid or further clones with fresh IDs.
 */
using KML;
using System;
using System.Diagnostics;

internal class GeoCoderResult
{
    private string address;
    internal string City;
    internal GeoClasses.PointDouble Point;

    public GeoCoderResult()
    {

    }
    internal GeoCoderResult(string address, string city, GeoClasses.PointDouble point)
    { this.Address = address; this.City = city; this.Point = point; }

    internal string Address
    {
        get { return address; }
        set { this.address = value; }
    }

    /// <summary>
    /// Returns the address so lists and combo boxes show the object as its address text.
    /// </summary>
    public override string ToString()
    {
        return Address;
    }
}
internal class GeoResponse
{
    internal GeoCoderResult[] Results;
    internal string ErrorText = string.Empty;
    internal bool HasError;

    /// <summary>
    /// Six specific codes map to fixed negative values; any other code, including zero, gives -1.
    /// </summary>
    internal static int MapStatusCode(int code)
    {
        switch (code)
        {
            case 120: return -20;
            case 121: return -19;
            case 122: return -251;
            case 124: return -240;
            case 129: return -255;
            case 130: return -252;
            default: return -1;
        }
    }
}
internal class UrlLauncher
{
    internal static void OpenUrl(string url)
    {
        // UseShellExecute set to true lets the system open the URL with its registered handler
        // instead of treating it as an executable path.
        ProcessStartInfo psi = new ProcessStartInfo(); psi.FileName = url; psi.UseShellExecute = true;
        Process.Start(psi);
    }
}

namespace JallaDex.UI.Classes
{
    /// <summary>
    /// Pairs an integer index with a name; only the name property carries the Translatable
    /// attribute.
    /// </summary>
    public class classIndexName
    {
        int indexValue;
        string nameValue;

        public int index
        {
            get
            {
                return this.indexValue;
            }
            set
            {
                this.indexValue = value;
            }
        }

        [GarraTix.TranslatableAttribute]
        public string name
        {
            get
            {
                return this.nameValue;
            }
            set
            {
                this.nameValue = value;
            }
        }
    }
}

internal class KmlFeatureCopier
{
    internal KMLGeoObject GeoObject;
    internal KMLStyle Style;

    internal KmlFeatureCopier(KMLGeoObject geoObject, KMLStyle style)
    {
        // The clone points at the style copy's ID and gets a fresh GUID, so it never keeps the
        // source object's ID.
        this.GeoObject = (KMLGeoObject)geoObject.Clone();
        this.Style = new KMLStyle(style);
        this.GeoObject.StyleID = this.Style.ID;
        this.GeoObject.ID = System.Guid.NewGuid();
    }
    /// <summary>
    /// Вовзращает геометрию
    /// </summary>
    /// <returns></returns>
    internal KMLSinglePoint GetCentroid()
    {
        // A KMLPoint yields its own coordinates. A multipoint object yields the plain mean of its
        // vertices, e.g. (10,20) and (20,40) give (15,30). Altitude is always 0, and other types
        // or empty point lists return null.
        if (this.GeoObject is KMLPoint)
        {
            KMLPoint point = this.GeoObject as KMLPoint;
            return new KMLSinglePoint(point.Lat, point.Lng, 0d);
        }
        else if (this.GeoObject is KMLMultipointObject)
        {
            KMLMultipointObject mtObj = this.GeoObject as KMLMultipointObject;
            if (mtObj != null && mtObj.Points != null && mtObj.Points.Count > 0)
            {
                double Lat = default(double), Lon = default(double);
                int i = default(int), count = default(int);

                for (i = 0; i < mtObj.Points.Count; i++)
                {
                    var prm = mtObj.Points[i];
                    Lat += prm.Lat;
                    Lon += prm.Lng;
                }
                count = mtObj.Points.Count;
                return new KMLSinglePoint(Lat / count, Lon / count, 0d);
            }
        }
        return null;
    }
    /// <summary>
    /// Возвращает комопию геометрии
    /// </summary>
    /// <returns></returns>
    internal KMLGeoObject CloneWithNewId()
    {
        // Each call makes a separate clone with a new GUID and the copier's style ID, so repeated
        // calls never share an ID.
        var ef = (KMLGeoObject)this.GeoObject.Clone();
        ef.ID = System.Guid.NewGuid();
        ef.StyleID = this.Style.ID;
        return ef;
    }
}
