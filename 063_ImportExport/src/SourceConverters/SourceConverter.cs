using DBLayer;

namespace ImportExport.SourceConverters
{
    /// <summary>
    /// The kinds of external source the converters know (066's ExternalSourcesFactory lists them); the same values as
    /// 056's ExternalSourceType, which the sources in the database hold.
    /// </summary>
    public static class SourceConverter
    {
        public enum Sources
        {
            GeoJson = ExternalSourceType.GeoJSON,
            Kml = ExternalSourceType.KML,
            Kmz = ExternalSourceType.KMZ,
            TopoJson = ExternalSourceType.TopoJSON,
            Gpx = ExternalSourceType.GPX,
            Wkt = ExternalSourceType.WKT,
            Chp = ExternalSourceType.CHP,
            Plt = ExternalSourceType.PLT,
            YandexUserMap = ExternalSourceType.YandexUserMap,
            Zip = ExternalSourceType.ZIP,
            WMS = ExternalSourceType.WMS,
            EsriShape = ExternalSourceType.SHP,
            OSMOverpass = ExternalSourceType.OSMQuery,
        }
    }
}
