/*
 * Renders all report pages into an in-memory OpenDocument text file, WYSIWYG and without page
 * breaks, and sets the creator metadata to the product name followed by
 * WebConsts.CurrentVersionText. The resulting bytes are returned in a GetReportResult with the
 * .odt name, text MIME type and period.
 */
using System.IO;
using ZennoDor;
using FastReport;
using FastReport.Export.Odf;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterODT : IReportExporter
    {
        public int Index
        {
            get { return 30; }
        }

        public string Extension
        {
            get { return ".odt"; }
        }

        public string MimeType
        {
            get { return "application/vnd.oasis.opendocument.text"; }
        }

        public string Name
        {
            get { return "OpenOffice Text"; }
        }

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            using (var odsStream = new MemoryStream())
            {
                var report = workReport;
                report.Export(
                    new ODTExport
                    {
                        Wysiwyg = true,
                        PageBreaks = false,
                        ShowProgress = false,
                        OpenAfterExport = false,
                        Parent = workReport,
                        Name = "ExportODT",
                        HasMultipleFiles = false,
                        PageRange = PageRange.All,
                        Creator = "AutoGRAPH Web " + WebConsts.CurrentVersionText
                    }, odsStream);

                // GetFileName keeps only the last segment of ReportInfo.Name plus ".odt", e.g.
                // "Fleet/Monthly" gives "Monthly.odt"; the byte copy is taken before disposal.
                return new GetReportResult(Path.GetFileName(workReport.ReportInfo.Name + Extension), odsStream.ToArray(), MimeType, period);
            }
        }
    }
}
