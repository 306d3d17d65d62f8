namespace ZennoDor.Modules.TripsSelector
{
    /// <summary>
    /// Numeric values follow declaration order, so new kinds belong at the end.
    /// </summary>
    public enum TripSharerType
    {
        ByDayOfMonth,
        ByDayOfWeek,
        ByTimeOfDay,
        ByCondition,
        ByChangeNoYes,
        ByChangeStatus,
        ByGeoFence,
        ByDayOfYear,
        ByDateTime,
        ByAreas,
        ByImplements,
        ByDrivers
    }
}
