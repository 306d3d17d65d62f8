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
        // as 036's sharer sheet names them: its type list (in the order the sharer kinds are offered, drivers last) and its
        // condition kinds (one condition, the change no/yes, the change of status, by implements, by drivers)
        MultiProtocol = ByDateTime, Trigger = ByDayOfYear, TripCalc = ByDayOfMonth, TripDefCurrent = ByDayOfWeek, TripDefCurrentDir = ByTimeOfDay,
        TripDefGround = ByCondition, TripDefPower = ByChangeNoYes, TripDefQ = ByChangeStatus, TripDefVoltage = ByGeoFence, TripDefFrequency = ByAreas,
        GeneralFunc = ByImplements, EnergyRelay = ByDrivers,
        BySingleCondition = ByCondition, BySometimesCondition = ByChangeNoYes, ByAllCondition = ByChangeStatus, ByIntersectTrips = ByImplements, ByContainTrips = ByDrivers,
    }
}
