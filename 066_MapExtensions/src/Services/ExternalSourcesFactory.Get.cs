using System;
using System.Linq;
using System.Threading.Tasks;
using DBLayer;
using Microsoft.Extensions.DependencyInjection;

namespace Map.Extensions.Services
{
  partial class ExternalSourcesFactory
  {
    /// <summary>
    /// An external source's content, from the database when it is stored there, else from its address; the formats a
    /// map reads as they are (GeoJSON, TopoJSON, KML, KMZ, GPX, WKT), a CHP route file, a PLT track or a ZIP of them (and KML)
    /// as KML through 063's converters. No converter for the others is in the project: they throw NotSupportedException. Expired when the source's update period has passed since its last update.
    /// </summary>
    public async Task<ExternalSourceGetResult> Get(int id, double? lat1, double? lng1, double? lat2, double? lng2, int? zoom)
    {
      DBExtSource source;
      using (var db = resolver.GetService<DBStorageReadonly>())
        source = db.ExtSources.FirstOrDefault(p => p.ID == id) ?? throw new ArgumentException("External source " + id + " not found");

      string mimeType;
      switch (source.IDT)
      {
        case ExternalSourceType.GeoJSON: mimeType = "application/geo+json"; break;
        case ExternalSourceType.TopoJSON: mimeType = "application/json"; break;
        case ExternalSourceType.KML: mimeType = "application/vnd.google-earth.kml+xml"; break;
        case ExternalSourceType.KMZ: mimeType = "application/vnd.google-earth.kmz"; break;
        case ExternalSourceType.GPX: mimeType = "application/gpx+xml"; break;
        case ExternalSourceType.WKT: mimeType = "text/plain"; break;
        case ExternalSourceType.CHP: mimeType = null; break;
        case ExternalSourceType.PLT: mimeType = null; break;
        case ExternalSourceType.ZIP: mimeType = null; break;
        default: throw new NotSupportedException("External source type " + source.IDT + " has no converter");
      }

      var data = source.Content != null && source.Content.Length > 0 ? source.Content : await getOriginalData(source.Url);
      if (mimeType == null)
      {
        ImportExport.SourceConverters.ISourceConverter converter = source.IDT == ExternalSourceType.CHP ? new ImportExport.SourceConverters.ChpToKMLConverter()
          : source.IDT == ExternalSourceType.PLT ? new ImportExport.SourceConverters.PltToKMLConverter() : new ImportExport.SourceConverters.ZipToKMLConverter();
        var kml = converter.Convert(data, source);
        data = kml.Data;
        mimeType = kml.ContentType;
      }
      var expired = source.LastUpdated == null || source.LastUpdated.Value.AddMinutes(source.UpdatePeriod) < DateTime.UtcNow;
      return new ExternalSourceGetResult(source.Url, data, mimeType, expired);
    }
  }
}
