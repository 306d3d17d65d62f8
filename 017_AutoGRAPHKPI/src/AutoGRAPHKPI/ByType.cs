namespace AutoGRAPHKPI
{
    /// <summary>
    /// How a KPI chart groups its values: by device, by day, or along the time period.
    /// </summary>
    public enum ByType
    {
        ByDevice,
        ByDay,
        ByTimePeriod,
    }
}
