using System;
using System.IO;
using FastReport;
using GarraTix;

namespace AutoGraphReports.UI;

// The two steps of the quick-report panel's build that its worker and designer button call and no file holds
// (030's older twin of the panel has them: load the chosen template, then build it through the reports panel).
public partial class OperativeReportPanel
{
    /// <summary>
    /// Loads the template of the report reportId into report and fills its parameter tables; gives the
    /// error instead of throwing (a report or template not found, a template that does not load).
    /// </summary>
    private Exception LoadReportTemplate(Report report, string reportId)
    {
        ReportItem reportItem = ReportsList.GetItemByID(reportId);
        if (reportItem == null || reportItem.IsGroup)
            return new Exception(str_ReportNotFound);
        if (!string.IsNullOrEmpty(reportItem.TemplateName))
        {
            if (!File.Exists(reportItem.TemplateName))
                return new Exception(str_ReportNotFound);
            try
            {
                report.Load(reportItem.TemplateName);
            }
            catch (Exception ex)
            {
                return new Exception(str_FailedToLoadTemplate + " \"" + reportItem.TemplateName + "\": " + ex.Message);
            }
        }
        return null;
    }

    /// <summary>
    /// The worker's build: the chosen report for the object and period the trips selector handed in
    /// (SetReportSource), with the panel's trips and maps options; nothing without a source or a report.
    /// </summary>
    private void materialPrepare()
    {
        string reportId = lueReportName.EditValue as string;
        if (rpsrc == null || rptid == Guid.Empty || string.IsNullOrEmpty(reportId))
            return;
        ReportItem reportItem = ReportsList.GetItemByID(reportId);
        Exception error = LoadReportTemplate(currReport, reportId);
        if (error != null)
        {
            shell.Logger.LogError(error.Message, error);
            return;
        }
        PrepareReport(currReport);
        currReport.SetParameterValue("StartDate", rpTime.startDateTime);
        currReport.SetParameterValue("EndDate", rpTime.endDateTime);
        int tripsSeparate = chkPrintTrip.Checked ? (int)(decimal)numPrintTrip.EditValue - 1 : -1;
        error = ReporterPanel.StartReport(shell, reportItem, currReport, rpTime, rpsrc, new[] { rptid }, null, null,
            chkMaps.Checked, tripsSeparate, SourceType.Operative, btnPrepare_ReportProgress, null, btnPrepare.CancellationToken);
        if (error != null)
            shell.Logger.LogError(error.Message, error);
    }
}
