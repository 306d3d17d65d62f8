/*
 * Renders every page of a FastReport report into an in-memory Excel 2007 workbook, with progress
 * display and auto-open turned off, and wraps the bytes in a GetReportResult with the .xlsx file
 * name, spreadsheet MIME type and the given period.
 */
using System.IO;
using FastReport;
using FastReport.Export.OoXML;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterExcel2007: IReportExporter
    {
        /// <summary>
        /// Constant rank shared with the other exporters here: PDF 0, ODS 20, ODT 30, Excel 40,
        /// HTML 60.
        /// </summary>
        public int Index
        {
            get { return 40; }
        }

        public string Extension
        {
            get { return ".xlsx"; }
        }

        public string MimeType
        {
            get { return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"; }
        }

        public string Name
        {
            get { return "Excel 2007"; }
        }

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            using (var excel2007Stream = new MemoryStream())
            {
                var report = workReport;
                report.Export(
                    new Excel2007Export
                    {
                        ShowProgress = false,
                        OpenAfterExport = false,
                        Parent = workReport,
                        Name = "ExportHTML",
                        HasMultipleFiles = false,
                        PageRange = PageRange.All
                    }, excel2007Stream);

                // GetFileName keeps only the last segment of the report name, e.g. "Trips/Daily"
                // becomes "Daily.xlsx"; ToArray copies the bytes before the using block disposes
                // the stream.
                return new GetReportResult(Path.GetFileName(workReport.ReportInfo.Name + Extension), excel2007Stream.ToArray(), MimeType, period);
            }
        }
    }
}
