namespace AutoGraphReports
{
    // Enums and delegates of the reports module named by its code (030) and by its UI (031); the
    // members are the ones the code names.

    /// <summary>Kind of a report in the reports tree.</summary>
    public enum ReportType
    {
        BaseReport,
        UserReport,
        InnerTripReport,
        InnerTabularReport,
        InnerFinalReport,
        Builtin,
        FastRep,
        PTab,
        MRGV,
        Empty,
        template,
        userTemplate,
        Tracking,
        QRPlot,
        prlg,
        file,
        stat,
        stat2,
        Chart,
        Dashboard,
        DetailReport,
        Graphic,
        Map,
        Plot,
        Production,
        SummaryReport,
        Table,
        Tabular,
        Text,
        Trip,
    }

    /// <summary>The period a scheduled report covers.</summary>
    public enum ReportPeriodTypes
    {
        RPT_Diff,
        none,
        day,
        week,
        month,
        lastOtchet,
        previousWeek,
        previousMonth,
        Arbitrary,
        CurrentDay,
        CurrentWeek,
        CurrentMonth,
        PreviousDay,
        PreviousWeek,
        PreviousMonth,
    }

    /// <summary>The format a scheduled report is exported in.</summary>
    public enum ReportExportFormat
    {
        fpx,
        pdf,
        html,
        xml,
        xlsx,
        docx,
        jpg,
        bmp,
        gif,
        png,
        tiff,
        Xls,
        Docx,
        Gif,
        Xlsx,
        Jpeg,
        Rtf,
        Bmp,
        Html,
        Pdf,
        Csv,
        Png,
    }

    /// <summary>Which data a scheduled report is built from.</summary>
    public enum BinDataTypes
    {
        Default,
        Park,
        old,
    }

    /// <summary>How the run days of a scheduled task are given.</summary>
    public enum SheduleDTTypes
    {
        ByRepeatRate,
        ByDaysOfTheWeek,
        ByDayOfMonth,
        // the same types under the names the task form uses
        SheduleByDays = ByRepeatRate,
        SheduleByWeek = ByDaysOfTheWeek,
        SheduleByDate = ByDayOfMonth,
    }

    /// <summary>Whether the task form adds a task or edits one.</summary>
    public enum FormType
    {
        ft_AddTask,
        ft_EditTask,
        Add = ft_AddTask,
        Edit = ft_EditTask,
    }
}
