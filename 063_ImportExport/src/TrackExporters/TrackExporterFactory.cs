/*
 * Maps track export formats to exporters. Formats lists GeoJSON, KML and GPX, using their enum
 * values as ids, and builds a new array on each read. Get returns a new exporter instance for one
 * of those three formats and throws NotSupportedException for any other value.
 */
using GarraTix;
using GarraTix.Classes;
using ImportExport.SourceConverters;
using System;

namespace ImportExport.TrackExporters
{
    public class TrackExporterFactory : ITrackExporterFactory
    {
        public NameItem[] Formats
        {
            get => new NameItem[]
            {
                new NameItem((int)TrackExportFormats.GeoJSON, "GeoJSON"),
                new NameItem((int)TrackExportFormats.KML, "KML"),
                new NameItem((int)TrackExportFormats.GPX, "GPX"),
            };
        }

        public ITrackExporter Get(TrackExportFormats format)
        {
            switch (format)
            {
                case TrackExportFormats.GeoJSON: return new TrackExporterGeoJSON();
                case TrackExportFormats.KML: return new TrackExporterKML();
                case TrackExportFormats.GPX: return new TrackExporterGPX();
                default: throw new NotSupportedException($"Format {format} not supported for export");
            }
        }
    }
}
