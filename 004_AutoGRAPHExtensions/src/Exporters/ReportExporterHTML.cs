/*
 * Exports the report as a single HTML page with PNG pictures embedded, writing it under a
 * subfolder of the system temp directory named by reportSubDir. After the export, any extra
 * generated files are written into that folder and the main page is read back into a
 * GetReportResult marked utf-8. Only the main page is then deleted.
 */
using System.IO;
using System.Linq;
using FastReport;
using FastReport.Export.Html;

namespace AutoGRAPH.Extensions.Exporters
{
    class ReportExporterHTML : IReportExporter
    {
        public int Index
        {
            get { return 60; }
        }

        public string Extension
        {
            get { return ".html"; }
        }

        public string MimeType
        {
            get { return "text/html"; }
        }

        public string Name
        {
            get { return "HTML"; }
        }

        public GetReportResult Export(Report workReport, string reportSubDir, TimeParm period)
        {
            var report = workReport;

            var export = new HTMLExport
                             {
                                 SinglePage = true,
                                 Wysiwyg = true,
                                 PageBreaks = false,
                                 Navigator = false,

                                 ShowProgress = false,
                                 OpenAfterExport = false,

                                 Pictures = true,
                                 Print = false,
                                 Parent = workReport,
                                 Format = HTMLExportFormat.HTML,
                                 Layers = false,
                                 Name = "ExportHTML",
                                 HasMultipleFiles = true,
                                 SubFolder = true,
                                 PageRange = PageRange.All,
                                 SaveStreams = true,
                                 ImageFormat = ImageFormat.Png,
                                 WidthUnits = HtmlSizeUnits.Percent,
                                 EmbedPictures = true
                             };

            // CreateDirectory also builds any missing parent folders of the subdirectory.
            string dir = Path.Combine(Path.GetTempPath(), reportSubDir);
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            string fileName = workReport.ReportInfo.Name + Extension;
            // Slashes become " - " and colons are removed, e.g. "Trips/Daily 10:00" gives "Trips -
            // Daily 1000.html".
            fileName = fileName.Replace("/", " - ").Replace(":", "");

            string outFileName = Path.Combine(dir, fileName);
            // A file left from an earlier run is removed first; if the delete throws, the error is
            // ignored and the export goes on.
            if (File.Exists(outFileName))
            {
                try { File.Delete(outFileName); }
                catch { }
            }

            report.Export(export, outFileName);

            // Both lists must be present, because generated names and streams are paired by
            // position.
            if (export.GeneratedFiles != null && export.GeneratedStreams != null)
            {
                var generatedFiles = export.GeneratedFiles ?? new System.Collections.Generic.List<string>();

                // List.Remove drops only the first "index.html" entry from the name list.
                if (generatedFiles.Contains("index.html"))
                    generatedFiles.Remove("index.html");

                // Runs to the shorter of the two lists, so any surplus names or streams are not
                // written.
                for (int i = 0; i < System.Math.Min(generatedFiles.Count, export.GeneratedStreams.Count); i++)
                {
                    // skip main
                    if (string.Compare(Path.GetFileName(generatedFiles[i]), fileName, true) == 0) continue;
                    // Only the last segment of each generated name is used, so every extra file
                    // lands directly in dir, and these files are not deleted afterwards.
                    File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(generatedFiles[i])), (export.GeneratedStreams[i] as MemoryStream).ToArray());
                }
            }

            // The main file is read fully into memory before it is deleted, and "; charset=utf-8"
            // is appended to the MIME type.
            GetReportResult result = new GetReportResult(Path.GetFileName(outFileName), File.ReadAllBytes(outFileName), MimeType + "; charset=utf-8", period);
            File.Delete(outFileName);
            return result;
        }
    }
}
