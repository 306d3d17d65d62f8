/*
 * Lists report files, or gets one by id, for a two-letter locale.
 */
namespace DBLayer.Interfaces
{
    public interface IReportFactory
    {
        ReportFileItem[] GetReports(string twoLettersLocale);
        ReportFileItem GetReport(string id, string twoLettersLocale);
    }
}
