/*
 * Lists the external map data formats this factory supports and loads the raw bytes of a source. A
 * source is either downloaded from an http, https or ftp URL or read from inside the configured
 * data source directory. The HTTP client lives in a static field, so it is created on first use
 * and then reused by every instance.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GarraTix.Classes;
using DBLayer;
using ImportExport.SourceConverters;
using DryIoc;
using AutoGRAPH.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Shared;
using static ImportExport.SourceConverters.SourceConverter;
using System.IO;
using NLog;

namespace Map.Extensions.Services
{
  partial class ExternalSourcesFactory : IExternalSourcesFactory
  {
    private readonly IResolverContext resolver;
    private static HttpClient client;
    private readonly NLog.ILogger logger;
    private readonly DBLayer.ISystemParams systemParams;

    /// <summary>
    /// IDs are Sources enum values cast to int, so a caller's chosen ID maps back to that enum.
    /// </summary>
    public NameItem[] Supported { get; } = new[] { new NameItem((int)Sources.GeoJson, "GeoJSON"),
        new NameItem((int)Sources.TopoJson, "TopoJSON"),
        new NameItem((int)Sources.Kml, "KML"),
        new NameItem((int)Sources.Kmz, "KMZ"),
        new NameItem((int)Sources.Gpx, "GPX"),
        new NameItem((int)Sources.Wkt, "WKT"),
        new NameItem((int)Sources.Chp, "CHP"),
        new NameItem((int)Sources.Plt, "PLT"),
        new NameItem((int)Sources.YandexUserMap, "Yandex User Map"),
        new NameItem((int)Sources.Zip, "ZIP (CHP, PLT, KML)"),
        new NameItem((int)Sources.WMS, "WMS"),
        new NameItem((int)Sources.EsriShape, "ESRI Shape"),
        new NameItem((int)Sources.OSMOverpass, "OSM Overpass API"),
      };
    public ExternalSourcesFactory(IResolverContext resolver, NLog.ILogger logger, DBLayer.ISystemParams systemParams)
    {
      this.resolver = resolver;
      this.logger = logger;
      this.systemParams = systemParams;
    }

    async Task<byte[]> getOriginalData(string from)
    {
      if (from.StartsWith("http://", true, System.Globalization.CultureInfo.InvariantCulture) ||
          from.StartsWith("https://", true, System.Globalization.CultureInfo.InvariantCulture) ||
          from.StartsWith("ftp://", true, System.Globalization.CultureInfo.InvariantCulture))
      {
        if (client == null)
        {
          client = resolver.GetService<HttpClientWrapper>();
        }

        return await client.GetByteArrayAsync(from);
      }

      // Only the first configured directory is used. An empty value or an absent folder throws
      // DirectoryNotFoundException with a message naming the problem.
      var dirData = systemParams.Directories.ExternalSources.FirstOrDefault();

      if (string.IsNullOrEmpty(dirData))
      {
        throw new DirectoryNotFoundException("Parameter 'Data source directory' is empty");
      }

      if (!Directory.Exists(dirData))
      {
        throw new DirectoryNotFoundException("Data source directory '" + dirData + "' not exist");
      }

      var baseFull = Path.GetFullPath(dirData);
      // Ensures a trailing separator so that a sibling such as C:\data2 does not pass the prefix
      // check against C:\data.
      var basePrefix = baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFull : baseFull + Path.DirectorySeparatorChar;
      // GetFullPath resolves ".." segments, so "../x.kml" lands outside the base and is rejected
      // below. An absolute path replaces the base in Combine and is rejected the same way unless
      // it lies inside.
      var fname = Path.GetFullPath(Path.Combine(baseFull, from));

      // The ordinal comparison is case-sensitive.
      if (!fname.StartsWith(basePrefix, StringComparison.Ordinal))
      {
        throw new DirectoryNotFoundException("File source '" + from + "' is outside the data source directory");
      }

      if (!File.Exists(fname))
      {
        throw new DirectoryNotFoundException("File source '" + fname + "' not exist");
      }

      return File.ReadAllBytes(fname);
    }
  }
}
