/*
 * Renders a report to a DOCX document in a memory stream. It returns the bytes with the .docx name
 * and the Open XML word-processing MIME type. A new Word2007Export is configured on every call.
 */
using FastReport;
using FastReport.Data;
using FastReport.Export;
using FastReport.Export.Html;
using FastReport.Export.OoXML;
using System;
using System.IO;
using System.Linq;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterWord2007 : IReportExporter
    {
        public int Index => 50;
        public string Extension => ".docx";
        public string MimeType => "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
        public string Name => "Word 2007";

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            using (var strm = new MemoryStream())
            {
                var report = workReport;
                var exportWord = new Word2007Export();
                exportWord.ShowProgress = false;
                exportWord.OpenAfterExport = false;
                exportWord.Parent = workReport;
                exportWord.Name = "ExportWORD";
                // Unlike the RTF exporter this sets HasMultipleFiles, yet the result is still read
                // only from the one stream passed to Export.
                exportWord.HasMultipleFiles = true;
                exportWord.PageRange = PageRange.All;

                report.Export(exportWord, strm);
                // The stream contents are copied to an array before disposal, so the result does
                // not depend on the stream.
                return new GetReportResult(System.IO.Path.GetFileName(workReport.ReportInfo.Name + Extension), strm.ToArray(), MimeType, period);
            }
        }
    }
}
