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
        ByDrivers,
        // the same kinds under the names 004's trip splitters use
        DayOfMonth = ByDayOfMonth,
        DayOfWeek = ByDayOfWeek,
        DayOfYear = ByDayOfYear,
        TimeOfDay = ByTimeOfDay,
        OnCondition = ByCondition,
        OnBothEdges = ByChangeNoYes,
        OnChangeStatus = ByChangeStatus,
        OnGeofence = ByGeoFence,
        DateTim = ByDateTime,
        GeoAreaSensor = ByAreas,
        ImplementSensor = ByImplements,
        // the areas' sharer, as 036's trips selector names it (a sharer over several sources)
        MulSource = ByAreas,
    }
}
