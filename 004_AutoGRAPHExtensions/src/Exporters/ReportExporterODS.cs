/*
 * Renders every report page into an in-memory OpenDocument spreadsheet with WYSIWYG layout on and
 * page breaks off, progress and auto-open disabled, and returns the bytes with the .ods file name,
 * spreadsheet MIME type and period.
 */
using System.IO;
using FastReport;
using FastReport.Export.Odf;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterODS : IReportExporter
    {
        public int Index
        {
            get { return 20; }
        }

        public string Extension
        {
            get { return ".ods"; }
        }

        public string MimeType
        {
            get { return "application/vnd.oasis.opendocument.spreadsheet"; }
        }

        public string Name
        {
            get { return "OpenOffice Sheet"; }
        }

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            using (var odsStream = new MemoryStream())
            {
                var report = workReport;
                report.Export(
                    new ODSExport
                    {
                        Wysiwyg = true,
                        PageBreaks = false,
                        ShowProgress = false,
                        OpenAfterExport = false,
                        Parent = workReport,
                        Name = "ExportODS",
                        HasMultipleFiles = false,
                        PageRange = PageRange.All
                    }, odsStream);

                // ToArray copies the bytes before the stream is disposed; GetFileName trims the
                // report name to its last segment, e.g. "Fleet/Monthly" becomes "Monthly.ods".
                return new GetReportResult(Path.GetFileName(workReport.ReportInfo.Name + Extension), odsStream.ToArray(), MimeType, period);
            }
        }
    }
}
