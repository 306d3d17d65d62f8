/*
 * Produces an in-memory PDF of all report pages that permits copying, modifying and printing, fits
 * the window on open, uses JPEG quality 90 and PDF/X-3 compliance, and enables interactive forms
 * without embedding fonts. Author and creator carry the product name plus the version text.
 * Rendering runs under a process-wide lock, and the bytes are returned in a GetReportResult.
 */
using System.IO;
using ZennoDor;
using FastReport;
using FastReport.Export.Pdf;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterPDF : IReportExporter
    {
        public int Index
        {
            get { return 0; }
        }

        public string Extension
        {
            get { return ".pdf"; }
        }

        public string MimeType
        {
            get { return "application/binary"; }
        }

        public string Name
        {
            get { return "PDF"; }
        }

        /// <summary>
        /// Static, so one lock object is shared by every instance: only one PDF export runs at a
        /// time in the process, while the other exporters are not held up by it.
        /// </summary>
        static readonly object sync = new object();

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            using (var pdfStream = new MemoryStream())
            {
                lock (sync)
                {
                    var report = workReport;
                    report.Export(
                        new PDFExport
                            {
                                ShowProgress = false,
                                OpenAfterExport = false,
                                Parent = workReport,
                                Name = "ExportPDF",
                                HasMultipleFiles = false,
                                PageRange = PageRange.All,
                                AllowCopy = true,
                                AllowModify = true,
                                AllowPrint = true,
                                Author = "AutoGRAPH Web " + WebConsts.CurrentVersionText,
                                Creator = "AutoGRAPH Web " + WebConsts.CurrentVersionText,
                                FitWindow = true,
                                JpegQuality = 90,
                                PdfCompliance = PDFExport.PdfStandard.PdfX_3,
                                EmbeddingFonts = false,
                                InteractiveForms = true
                            }, pdfStream);

                }
                // Built after the lock is released; ToArray copies the finished bytes, and
                // GetFileName keeps only the last segment of the name, e.g. "Fleet/Week" becomes
                // "Week.pdf".
                return new GetReportResult(Path.GetFileName(workReport.ReportInfo.Name + Extension), pdfStream.ToArray(), MimeType, period);
            }
        }
    }
}
