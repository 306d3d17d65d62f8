/*
 * Maps each report output format to one exporter instance and hands it out on request. It also
 * lists the registered exporters for display. The seven entries below are created once, and the
 * same objects serve every caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutoGRAPH.Extensions.Exporters
{
    public static class ReportExporterFactory
    {
        /// <summary>
        /// Each exporter is built once during type initialization. The same instance is then
        /// returned for every request of its format.
        /// </summary>
        static readonly Dictionary<DBLayer.ROutFormat, IReportExporter> exporters =
            new Dictionary<DBLayer.ROutFormat, IReportExporter>()
            {
                { DBLayer.ROutFormat.PDF,   new ReportExporterPDF() },
                { DBLayer.ROutFormat.RTF,   new ReportExporterRTF() },
                { DBLayer.ROutFormat.ODS,   new ReportExporterODS() },
                { DBLayer.ROutFormat.ODT,   new ReportExporterODT() },
                { DBLayer.ROutFormat.XLSX,  new ReportExporterExcel2007() },
                { DBLayer.ROutFormat.DOCX,  new ReportExporterWord2007() },
                { DBLayer.ROutFormat.HTML,  new ReportExporterHTML() },
            };

        public static IReportExporter GetExporter(DBLayer.ROutFormat format)
        {
            // A format with no entry throws InvalidDataException instead of returning null.
            if (!exporters.TryGetValue(format, out var exporter))
                throw new InvalidDataException($"Exporter '{format}' not registered");
            return exporter;
        }

        /// <summary>
        /// Items are sorted by each exporter's Index, so RTF (10) comes before Word 2007 (50). The
        /// enum key, cast to int, becomes the item id.
        /// </summary>
        public static GarraTix.Classes.NameItem[] GetExporters() => exporters
            .OrderBy(p => p.Value.Index)
            .Select(p => new GarraTix.Classes.NameItem((int)p.Key, p.Value.Name))
            .ToArray();
    }
}
