namespace AutoGraphReports
{
    /// <summary>Names a report template uses for the period parameters, the header text and the zones switch.</summary>
    public static class ReportValues
    {
        public const string BeginTimeParamName = "StartDate";
        public const string EndTimeParamName = "EndDate";
        public const string HeaderTxtControlName = "HeaderText";
        public const string SumAllZonesParam = "SumAllZones";
    }
}
