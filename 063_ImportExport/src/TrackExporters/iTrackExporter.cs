/*
 * Declares the track export formats, a factory that lists them and returns an exporter per format,
 * and an exporter that turns one trip of DataArrays into a SourceConverterResult.
 */
using GarraTix;
using GarraTix.Classes;
using System;

namespace ImportExport.TrackExporters {
    public enum TrackExportFormats {
        GeoJSON,
        KML,
        GPX
    }

    public interface ITrackExporterFactory {
        NameItem[] Formats { get; }
        ITrackExporter Get(TrackExportFormats format);
    }

    public interface ITrackExporter {
        SourceConverters.SourceConverterResult Export(DataArrays data, int tripIndex, TimeSpan UTCOffset, bool splitToStops);
    }
}
