/*
 * Renders a report to a single RTF document in memory. It returns the bytes with the report's file
 * name, the .rtf extension and a generic binary MIME type. A new RTFExport is configured on every
 * call.
 */
using FastReport;
using FastReport.Export;
using FastReport.Export.RichText;
using System;
using System.IO;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterRTF : IReportExporter
    {
        public int Index => 10;
        public string Extension => ".rtf";
        public string MimeType => "application/binary";
        public string Name => "RTF";

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            using (var strm = new MemoryStream())
            {
                var report = workReport;
                var exportRtf = new RTFExport();
                // No progress display and nothing opened after export, since the result only goes
                // back as bytes.
                exportRtf.ShowProgress = false;
                exportRtf.OpenAfterExport = false;
                exportRtf.Parent = workReport;
                exportRtf.Name = "ExportRTF";
                exportRtf.HasMultipleFiles = false;
                exportRtf.PageRange = PageRange.All;
                exportRtf.JpegQuality = 90;
                // Images are written as metafiles. The JPEG quality above applies only where JPEG
                // is used.
                exportRtf.ImageFormat = RTFImageFormat.Metafile;
                exportRtf.Creator = "AutoGRAPH Web " + WebConsts.CurrentVersionText;
                report.Export(exportRtf, strm);
                // The bytes are copied out while the stream is still open, before the using block
                // disposes it.
                return new GetReportResult(System.IO.Path.GetFileName(workReport.ReportInfo.Name + Extension), strm.ToArray(), MimeType, period);
            }
        }
    }
}
