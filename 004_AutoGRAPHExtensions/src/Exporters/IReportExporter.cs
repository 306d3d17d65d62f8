/*
 * Contract for turning a FastReport Report into a GetReportResult for a given period, described by
 * its name, file extension and MIME type.
 */
using FastReport;
namespace AutoGRAPH.Extensions.Exporters {
    public interface IReportExporter {
        int Index { get; }
        string Extension { get; }
        string MimeType { get; }
        string Name { get; }
        GetReportResult Export(Report workReport, string reportSubDir, TimeParm period);
    }
}
