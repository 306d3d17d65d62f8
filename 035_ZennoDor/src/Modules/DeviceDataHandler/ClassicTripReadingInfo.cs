/*
 * Fills one trip row of a report record (`AGListFields`) from per-trip and per-record parameter
 * arrays held in `DataArrays`. The constructor does all lookups once, storing a
 * `DevPrmReadingInfo` for each report column; a field stays null when its parameter is missing or,
 * for the status sources, has the wrong kind. `setValues` reads trip-level values at trip index i,
 * and reads record-level values at the start record s and end record e, taking differences where
 * they are cumulative. A null reading info leaves that column of f untouched. `setValues` writes
 * nothing back to the instance, so one instance can fill any number of rows built from the same
 * arrays.
 */
using GarraTix;
using ZennoDor.Classes;
using DryIoc;
using System;
using System.Drawing;

namespace ZennoDor.Modules.DeviceDataHandler {
  /// <summary>
  /// Помощник для заполнения записи докуменнта ведомости для обычного периода.
  /// </summary>
  internal class ClassicTripReadingInfo {

    /// <summary>
    /// Source of every lookup in the constructor; `setValues` also uses its `valArrays` and
    /// `computeInfo` for status tables and address settings.
    /// </summary>
    private DataArrays arrays;
    /// <summary>
    /// Zone used to turn the UTC record times in `udt` into local times for `S_REAL_TIME` and
    /// `E_REAL_TIME`.
    /// </summary>
    private TimeZoneInfo timeZoneInfo;
    /// <summary>
    /// UTC timestamps indexed by record number, read only at the start record s and end record e of
    /// a trip.
    /// </summary>
    private DateTime[] udt;
    /// <summary>
    /// Coordinates indexed by record number; when this is null, the longitude, latitude and
    /// altitude columns are not written.
    /// </summary>
    private Coordinates[] crds;

    #region private fields

    #region single parameters

    /// <summary>
    /// Trip-level first and last locations, geocoded into the start and end addresses when no
    /// geofence address fills those columns.
    /// </summary>
    private DevPrmReadingInfo fLocPrmInfo;
    private DevPrmReadingInfo lLocPrmInfo;
    /// <summary>
    /// Trip-level first and last timestamps for registration, park and move; `sf`/`el` pairs feed
    /// the `S_*` and `E_*` time columns.
    /// </summary>
    private DevPrmReadingInfo sfRegPrmInfo;
    private DevPrmReadingInfo elRegPrmInfo;
    private DevPrmReadingInfo sfParkPrmInfo;
    private DevPrmReadingInfo elParkPrmInfo;
    private DevPrmReadingInfo sfMovePrmInfo;
    private DevPrmReadingInfo elMovePrmInfo;

    /// <summary>
    /// Record-level status parameters that can supply stage names; each is kept only when it is a
    /// status parameter with dynamic statuses.
    /// </summary>
    private DevPrmReadingInfo streetPrmInfo;
    private DevPrmReadingInfo platonPrmInfo;

    /// <summary>
    /// Geofence 1 group: `gf1PrmInfo` is record-level and supplies names through its status array,
    /// while the other six are trip-level values read at i.
    /// </summary>
    private DevPrmReadingInfo gf1PrmInfo;
    private DevPrmReadingInfo gf1FirstIDPrmInfo;
    private DevPrmReadingInfo gf1LastIDPrmInfo;
    private DevPrmReadingInfo gf1FirstAddrPrmInfo;
    private DevPrmReadingInfo gf1LastAddrPrmInfo;
    private DevPrmReadingInfo gf1FirstTypePrmInfo;
    private DevPrmReadingInfo gf1LastTypePrmInfo;

    /// <summary>
    /// Geofence 2 group, filled and used the same way as geofence 1 when `nameSource` is
    /// `GeoFence2`.
    /// </summary>
    private DevPrmReadingInfo gf2PrmInfo;
    private DevPrmReadingInfo gf2FirstIDPrmInfo;
    private DevPrmReadingInfo gf2LastIDPrmInfo;
    private DevPrmReadingInfo gf2FirstAddrPrmInfo;
    private DevPrmReadingInfo gf2LastAddrPrmInfo;
    private DevPrmReadingInfo gf2FirstTypePrmInfo;
    private DevPrmReadingInfo gf2LastTypePrmInfo;

    /// <summary>
    /// Trip-level totals read at i; the durations are unboxed as `TimeSpan` in `setValues` and the
    /// counters as int.
    /// </summary>
    private DevPrmReadingInfo totalDistPrmInfo;
    private DevPrmReadingInfo cmpDistPrmInfo;
    private DevPrmReadingInfo totalDurPrmInfo;
    private DevPrmReadingInfo moveDurPrmInfo;
    private DevPrmReadingInfo parkDurPrmInfo;
    private DevPrmReadingInfo parksPrmInfo;
    private DevPrmReadingInfo maxSpeedPrmInfo;
    private DevPrmReadingInfo averageSpeedPrmInfo;
    /// <summary>
    /// `overspeedPrmInfo` is record-level, and its distance and duration arrays are differenced
    /// between s and e; `overspeedsPrmInfo` is a trip-level count.
    /// </summary>
    private DevPrmReadingInfo overspeedPrmInfo;
    private DevPrmReadingInfo overspeedsPrmInfo;

    /// <summary>
    /// Area parameters: `areaPrmInfo` is a status whose id maps into the geofence array, and the
    /// others are trip-level figures.
    /// </summary>
    private DevPrmReadingInfo areaPrmInfo;
    private DevPrmReadingInfo totalAreaPrmInfo;
    private DevPrmReadingInfo complAreaPrmInfo;
    private DevPrmReadingInfo overAreaPrmInfo;
    private DevPrmReadingInfo uncomplAreaPrmInfo;
    private DevPrmReadingInfo overCntrMaxPrmInfo;

    /// <summary>
    /// Implement status and width, both trip-level and read at i.
    /// </summary>
    private DevPrmReadingInfo implPrmInfo;
    private DevPrmReadingInfo implWidthPrmInfo;

    /// <summary>
    /// Record-level status parameter whose value at the start record s picks the driver from the
    /// parameter's own status table.
    /// </summary>
    private DevPrmReadingInfo driverPrmInfo;
    
    #endregion

    #region loop parameters

    /// <summary>
    /// Slot k holds the trip parameter with alias `COUNTER` followed by k+1, so slot 0 is counter 1
    /// and slot 7 is counter 8.
    /// </summary>
    private DevPrmReadingInfo[] countersPrmInfo = new DevPrmReadingInfo[8];

    /// <summary>
    /// Per-tank arrays, slot k for tank k+1. Levels and up/down volumes are record-level and read
    /// at s and e; the up/down counts are trip-level.
    /// </summary>
    private DevPrmReadingInfo[] tankFuelLevelsPrmInfo = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankFuelUpCountsPrmInfo = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankFuelUpVolsPrmInfo = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankFuelDnCountsPrmInfo = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankFuelDnVolsPrmInfo = new DevPrmReadingInfo[4];

    /// <summary>
    /// Per-engine trip-level motohours, slot k for engine k+1, unboxed as `TimeSpan` and written as
    /// total hours.
    /// </summary>
    private DevPrmReadingInfo[] engineMotohoursPrmInfo = new DevPrmReadingInfo[4];
    
    private DevPrmReadingInfo[] engineMHInMovePrmInfo = new DevPrmReadingInfo[4];
    
    private DevPrmReadingInfo[] engineMHOnParksPrmInfo = new DevPrmReadingInfo[4];
    
    /// <summary>
    /// Per-engine trip-level fuel consumption: total, in move, and on parks.
    /// </summary>
    private DevPrmReadingInfo[] engineFuelConsumPrmInfo = new DevPrmReadingInfo[4];
    
    private DevPrmReadingInfo[] engineFuelConsumMPrmInfo = new DevPrmReadingInfo[4];
    
    private DevPrmReadingInfo[] engineFuelConsumPPrmInfo = new DevPrmReadingInfo[4];

    /// <summary>
    /// Per-sensor trip-level arrays, slot k for additional sensor k+1: ON count, ON distance and
    /// duration, and first-ON and last-ON time and distance.
    /// </summary>
    private DevPrmReadingInfo[] sensorCountPrmInfo = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] sensorON_distPrmInfo = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] sensorON_durPrmInfo = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] sensorF_ON_timePrmInfo = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] sensorF_ON_distPrmInfo = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] sensorL_OFF_timePrmInfo = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] sensorL_OFF_distPrmInfo = new DevPrmReadingInfo[8];

    #endregion

      #endregion

    /// <summary>
    /// `trip` holds the per-trip value arrays that the trip-level lookups bind to. Record-level
    /// (tabular) lookups take only `arrays`.
    /// </summary>
    public ClassicTripReadingInfo(DataArrays arrays, Array[] trip) {

      this.arrays = arrays;

      timeZoneInfo = arrays.computeInfo.initInfo.timeZoneInfo;
      udt = arrays.udt;
      crds = arrays.crds;

      // The cast assumes the prepared parameter info is of the `DevPrmInfoExpData` kind; any other
      // kind throws `InvalidCastException` here.
      DevPrmInfoExpData expDataInfo = (DevPrmInfoExpData)arrays.computeInfo.prmsInfo;

      // Count of tabular parameters marked for trip use, summed over the coordinate-independent,
      // coordinate-dependent and task-dependent groups. The total is passed to every trip-level
      // lookup below.
      int ctdPrmsCount = DeviceDataHandler.getParamsNumber(expDataInfo.tabularCrdIndParameters,
        ParametersAddFilter.UsingInTrip) +
        DeviceDataHandler.getParamsNumber(expDataInfo.tabularCrdDepParameters,
        ParametersAddFilter.UsingInTrip) +
        DeviceDataHandler.getParamsNumber(expDataInfo.tabularTskDepParameters,
        ParametersAddFilter.UsingInTrip);

      // Location and time parameters are looked up by sensor name, while the geofence, counter,
      // tank, engine and sensor parameters further down are looked up by alias.
      this.fLocPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.FIRST_LOCATION,
        ReturnType.DataTypeLocation, ctdPrmsCount);

      this.lLocPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.LAST_LOCATION,
        ReturnType.DataTypeLocation, ctdPrmsCount);

      this.sfRegPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.FIRST_REGISTERED_TIME,
        ReturnType.DataTypeDateTime, ctdPrmsCount);

      this.elRegPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.LAST_REGISTERED_TIME,
        ReturnType.DataTypeDateTime, ctdPrmsCount);

      this.sfParkPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.FIRST_PARK_TIME,
        ReturnType.DataTypeDateTime, ctdPrmsCount);

      this.elParkPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.LAST_PARK_TIME,
        ReturnType.DataTypeDateTime, ctdPrmsCount);

      this.sfMovePrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.FIRST_MOVE_TIME,
        ReturnType.DataTypeDateTime, ctdPrmsCount);

      this.elMovePrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.LAST_MOVE_TIME,
        ReturnType.DataTypeDateTime, ctdPrmsCount);

      // Street names come from a record-level status parameter, so no trip array or parameter
      // count is passed.
      this.streetPrmInfo = DevPrmReadingInfo.
        getTabularDevPrmReadingInfoByName(arrays, AG_Sensors.STREET,
        ReturnType.DataTypeString);

      // `setValues` maps the status value at a record through a statuses table, so a street
      // parameter that is not a dynamic status parameter is dropped. It then acts as if absent.
      if(this.streetPrmInfo != null) {
        if(this.streetPrmInfo.parameter.type !=
          DeviceParameterType.ParamTypeStatus ||
          !this.streetPrmInfo.parameter.hasDynamicStatuses)
          this.streetPrmInfo = null;
      }

      // Looked up and filtered the same way as the street parameter; it is used only when
      // `nameSource` is `Platon`.
      this.platonPrmInfo = DevPrmReadingInfo.
        getTabularDevPrmReadingInfoByName(arrays, AG_Sensors.PLATON_SECTION,
        ReturnType.DataTypeString);

      if(this.platonPrmInfo != null) {
        if(this.platonPrmInfo.parameter.type !=
          DeviceParameterType.ParamTypeStatus ||
          !this.platonPrmInfo.parameter.hasDynamicStatuses)
          this.platonPrmInfo = null;
      }

      // The no-coordinate status return type is tried first; only if that lookup yields null is
      // the plain status type tried for the same alias.
      this.gf1PrmInfo = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays,
          AG_Sensors.GEO_FENCE_1, ReturnType.DataTypeNoCoordStatus)
          ?? DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays,
          AG_Sensors.GEO_FENCE_1, ReturnType.DataTypeStatus);

      // The same rule as for street: the geofence name source is kept only as a status parameter
      // with dynamic statuses.
      if(this.gf1PrmInfo != null) {
        if(this.gf1PrmInfo.parameter.type !=
          DeviceParameterType.ParamTypeStatus ||
          !this.gf1PrmInfo.parameter.hasDynamicStatuses)
          this.gf1PrmInfo = null;
      }

      // First and last geofence IDs and addresses are fetched as strings and are later cast
      // directly to string at trip index i.
      this.gf1FirstIDPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_1_FIRST_ID,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf1LastIDPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_1_LAST_ID,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf1FirstAddrPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_1_FIRST_ADDRESS,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf1LastAddrPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_1_LAST_ADDRESS,
        ReturnType.DataTypeString, ctdPrmsCount);

      // Geofence types are fetched as generic data, and `setValues` unboxes them as int.
      this.gf1FirstTypePrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_1_FIRST_TYPE,
        ReturnType.DataTypeData, ctdPrmsCount);

      this.gf1LastTypePrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_1_LAST_TYPE,
        ReturnType.DataTypeData, ctdPrmsCount);

      // Geofence 2 name source, with the same fallback between the two return types as geofence 1.
      this.gf2PrmInfo = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays,
          AG_Sensors.GEO_FENCE_2, ReturnType.DataTypeNoCoordStatus)
          ?? DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(arrays,
          AG_Sensors.GEO_FENCE_2, ReturnType.DataTypeStatus);

      // The same status and dynamic-status filter as for geofence 1.
      if(this.gf2PrmInfo != null) {
        if(this.gf2PrmInfo.parameter.type !=
          DeviceParameterType.ParamTypeStatus ||
          !this.gf2PrmInfo.parameter.hasDynamicStatuses)
          this.gf2PrmInfo = null;
      }

      this.gf2FirstIDPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_2_FIRST_ID,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf2LastIDPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_2_LAST_ID,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf2FirstAddrPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_2_FIRST_ADDRESS,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf2LastAddrPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_2_LAST_ADDRESS,
        ReturnType.DataTypeString, ctdPrmsCount);

      this.gf2FirstTypePrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_2_FIRST_TYPE,
        ReturnType.DataTypeData, ctdPrmsCount);

      this.gf2LastTypePrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.GEO_FENCE_2_LAST_TYPE,
        ReturnType.DataTypeData, ctdPrmsCount);

      // Total distance is looked up by name, but completed distance is looked up by alias; both
      // are unboxed as double.
      this.totalDistPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.TOTAL_DISTANCE,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      this.cmpDistPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.CMPLTE_DISTANCE,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      // Durations are requested as `Int64`, yet `setValues` unboxes the values as `TimeSpan`.
      this.totalDurPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.TOTAL_DURATION,
        ReturnType.DataTypeInt64, ctdPrmsCount);

      this.moveDurPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.MOVE_DURATION,
        ReturnType.DataTypeInt64, ctdPrmsCount);

      this.parkDurPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.PARK_DURATION,
        ReturnType.DataTypeInt64, ctdPrmsCount);

      // Park count, read later as int.
      this.parksPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.PARKS,
        ReturnType.DataTypeData, ctdPrmsCount);

      this.maxSpeedPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.MAXIMAL_SPEED,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      this.averageSpeedPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.AVERAGE_SPEED,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      // Overspeed is record-level and uses no coordinates; only its cumulative distance and
      // duration arrays are used, not a statuses table.
      this.overspeedPrmInfo = DevPrmReadingInfo.
        getTabularDevPrmReadingInfoByName(arrays, AG_Sensors.OVERSPEED,
        ReturnType.DataTypeNoCoord);

      // Unlike the name sources, only the status type is checked here, and dynamic statuses are
      // not required.
      if (this.overspeedPrmInfo != null) {
        if (this.overspeedPrmInfo.parameter.type !=
          DeviceParameterType.ParamTypeStatus)
          this.overspeedPrmInfo = null;
      }

      // Trip-level count of overspeed episodes, unboxed as int.
      this.overspeedsPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.OVERSPEED_COUNTER,
        ReturnType.DataTypeData, ctdPrmsCount);

      // The area is a trip-level status, so its `status_arr` is read at trip index i rather than
      // at a record.
      this.areaPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.AREA,
        ReturnType.DataTypeStatus, ctdPrmsCount);

      this.totalAreaPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.TOTAL_AREA,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      this.complAreaPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.COMPLETED_AREA,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      this.overAreaPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.OVERLAP_AREA,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      this.uncomplAreaPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.UNCOMPLETED_AREA,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      // Maximum overlap counter, unboxed as int.
      this.overCntrMaxPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.OVERLAP_COUNTER_MAXIMUM,
        ReturnType.DataTypeData, ctdPrmsCount);

      // The implement status is resolved through `valArrays` by parameter name in `setValues`.
      this.implPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.IMPLEMENTATION,
        ReturnType.DataTypeStatus, ctdPrmsCount);

      this.implWidthPrmInfo = DevPrmReadingInfo.
        getTripDevPrmReadingInfoByName(arrays, trip, AG_Sensors.IMPLEMENTATION_WIDTH,
        ReturnType.DataTypeFloat64, ctdPrmsCount);

      // The driver is a record-level status found by alias; no dynamic-status filter is applied.
      this.driverPrmInfo = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(
        arrays, AG_Sensors.DRIVER, ReturnType.DataTypeStatus);

      #region fill counters params

      // i is the array slot and j the 1-based suffix of the alias; for example, i = 2 and j = 3
      // look up `COUNTER` followed by "3".
      for (int i = 0, j = 1; i < 8; i++ , j++) {
        this.countersPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.COUNTER + j.ToString(),
          ReturnType.DataTypeData, ctdPrmsCount);
      }

      #endregion

      #region fill fuelTanks params

      // Aliases are built as `FUEL_TANK` + j + suffix. Levels and volumes are record-level, so no
      // trip array or count is passed; the up/down counts are trip-level.
      for (int i = 0, j = 1; i < 4; i++ , j++) {
        this.tankFuelLevelsPrmInfo[i] = DevPrmReadingInfo.
          getTabularDevPrmReadingInfoByAlias(arrays, AG_Sensors.FUEL_TANK + j.ToString() + AG_Sensors.FUEL_LEVEL,
          ReturnType.DataTypeFloat64);

        this.tankFuelUpCountsPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.FUEL_TANK + j.ToString() + AG_Sensors.FUEL_COUNTER_PLUS,
          ReturnType.DataTypeData, ctdPrmsCount);

        this.tankFuelUpVolsPrmInfo[i] = DevPrmReadingInfo.
          getTabularDevPrmReadingInfoByAlias(arrays, AG_Sensors.FUEL_TANK + j.ToString() + AG_Sensors.FUEL_VOLUME_PLUS,
          ReturnType.DataTypeFloat64);

        this.tankFuelDnCountsPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.FUEL_TANK + j.ToString() + AG_Sensors.FUEL_COUNTER_MINUS,
          ReturnType.DataTypeData, ctdPrmsCount);

        this.tankFuelDnVolsPrmInfo[i] = DevPrmReadingInfo.
          getTabularDevPrmReadingInfoByAlias(arrays, AG_Sensors.FUEL_TANK + j.ToString() + AG_Sensors.FUEL_VOLUME_MINUS,
          ReturnType.DataTypeFloat64);
      }

      #endregion

      #region fill engines params

      // All six engine parameters are trip-level; for example, j = 1 looks up `MOTOR` followed by
      // "1" and the motohours tag.
      for (int i = 0, j = 1; i < 4; i++ , j++) {
        this.engineMotohoursPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.MOTOR + j.ToString() + AG_Sensors.TAG_MOTOHOURS,
          ReturnType.DataTypeInt64, ctdPrmsCount);

        this.engineMHInMovePrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.MOTOR + j.ToString() + AG_Sensors.MOTOHOURS_IN_MOVE,
          ReturnType.DataTypeInt64, ctdPrmsCount);

        this.engineMHOnParksPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.MOTOR + j.ToString() + AG_Sensors.MOTOHOURS_ON_PARKS,
          ReturnType.DataTypeInt64, ctdPrmsCount);

        this.engineFuelConsumPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.MOTOR + j.ToString() + AG_Sensors.FUEL_CONSUMPTION,
          ReturnType.DataTypeFloat64, ctdPrmsCount);

        this.engineFuelConsumMPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.MOTOR + j.ToString() + AG_Sensors.FUEL_CONSUMPTION_MOTOR,
          ReturnType.DataTypeFloat64, ctdPrmsCount);

        this.engineFuelConsumPPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.MOTOR + j.ToString() + AG_Sensors.FUEL_CONSUMPTION_PARKS,
          ReturnType.DataTypeFloat64, ctdPrmsCount);
      }

      #endregion

      #region fill sensors params

      // All seven parameters of each additional sensor are trip-level, and their aliases are built
      // from `ADD_SENSOR` + j + suffix.
      for (int i = 0, j = 1; i < 8; i++ , j++) {
        this.sensorCountPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.ON_COUNTER,
          ReturnType.DataTypeData, ctdPrmsCount);

        this.sensorON_distPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.ON_DISTANCE,
          ReturnType.DataTypeFloat64, ctdPrmsCount);

        this.sensorON_durPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.ON_DURATION,
          ReturnType.DataTypeInt64, ctdPrmsCount);

        this.sensorF_ON_timePrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.FIRST_ON_TIME,
          ReturnType.DataTypeDateTime, ctdPrmsCount);

        this.sensorF_ON_distPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.FIRST_ON_DISTANCE,
          ReturnType.DataTypeFloat64, ctdPrmsCount);

        this.sensorL_OFF_timePrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.LAST_ON_TIME,
          ReturnType.DataTypeDateTime, ctdPrmsCount);

        this.sensorL_OFF_distPrmInfo[i] = DevPrmReadingInfo.
          getTripDevPrmReadingInfoByAlias(arrays, trip, AG_Sensors.ADD_SENSOR + j.ToString() + AG_Sensors.LAST_ON_DISTANCE,
          ReturnType.DataTypeFloat64, ctdPrmsCount);
      }

      #endregion

    }


    /// <summary>
    /// Writes one trip into f. i indexes the trip arrays, while s and e are the start and end
    /// record indexes into the record arrays. `tripIndex` becomes `S_CHANNEL` and image becomes
    /// `ROW_IMAGE`. `nameSource` picks where stage names and first/last ID, address and type come
    /// from.
    /// </summary>
    public void setValues(IZennoDor shellProvider, IDisposable aga2Obj, AGListFields f,
      int i, int st, int s, int e, int tripIndex, Image image,
      StageNameSource nameSource = StageNameSource.GeoFence1) {

      // The formatter is resolved from the shared container on each call and formats the times,
      // durations and coordinates below.
      IDataViewerFormatters formatter = GetFormatters();
      

      DevPrmReadingInfo prmInfoForName;
      DevPrmReadingInfo prmInfoForFirstId = null, prmInfoForLastId = null;
      DevPrmReadingInfo prmInfoForFirstAddress = null, prmInfoForLastAddress = null;
      DevPrmReadingInfo prmInfoForFirstType = null, prmInfoForLastType = null;


      // Only the two geofence sources bring ID, address and type parameters. `Street` and `Platon`
      // supply names only, and unknown values supply nothing, so their addresses come only from
      // geocoding the locations.
      switch (nameSource) {
          case StageNameSource.GeoFence1:
              prmInfoForName = gf1PrmInfo;
              prmInfoForFirstId = gf1FirstIDPrmInfo;
              prmInfoForLastId = gf1LastIDPrmInfo;
              prmInfoForFirstAddress = gf1FirstAddrPrmInfo;
              prmInfoForLastAddress = gf1LastAddrPrmInfo;
              prmInfoForFirstType = gf1FirstTypePrmInfo;
              prmInfoForLastType = gf1LastTypePrmInfo;
              break;
          case StageNameSource.GeoFence2:
              prmInfoForName = gf2PrmInfo;
              prmInfoForFirstId = gf2FirstIDPrmInfo;
              prmInfoForLastId = gf2LastIDPrmInfo;
              prmInfoForFirstAddress = gf2FirstAddrPrmInfo;
              prmInfoForLastAddress = gf2LastAddrPrmInfo;
              prmInfoForFirstType = gf2FirstTypePrmInfo;
              prmInfoForLastType = gf2LastTypePrmInfo;
              break;
          case StageNameSource.Street:
              prmInfoForName = streetPrmInfo;
              break;
          case StageNameSource.Platon:
              prmInfoForName = platonPrmInfo;
              break;
          default:
              prmInfoForName = null;
              break;
      }
      

      #region first

      if (prmInfoForName != null) {
        DevSwitchPrmStatusInfo[] statusesDefinitions = null;
        // Status pelrimex are 1-based indexes into the statuses table. 0 means no status at the start
        // record, and no name is written.
        int prmId = prmInfoForName.status_arr[s];
        if (prmId != 0) {
          // The table that the id indexes depends on where the parameter's statuses are defined:
          // the six list-like kinds use the parameter's own table from `valArrays`, keyed by
          // parameter name. Any other kind leaves the table null, and no name is written.
          switch (prmInfoForName.parameter.onStatusesDefined) {
            case StatusesDefinedType.Global:
            case StatusesDefinedType.Object:
            case StatusesDefinedType.Route:
            case StatusesDefinedType.List1:
            case StatusesDefinedType.List2:
            case StatusesDefinedType.List3:
              if (arrays.valArrays != null)
                arrays.valArrays.TryGetValue(prmInfoForName.parameter.name, out statusesDefinitions);
              break;
            // Geozone statuses index the predefined geofence array, the same array used for area
            // names and address lookup.
            case StatusesDefinedType.PredefinedGeoZone:
              statusesDefinitions = arrays.computeInfo.initInfo.gfArray;
              break;
            case StatusesDefinedType.PredefinedCombined:
              statusesDefinitions = arrays.computeInfo.initInfo.dvArray;
              break;
          }

          // The id is 1-based. For example, id 3 with a five-entry table gives entry index 2,
          // while an id above the table length is skipped.
          if (statusesDefinitions != null && prmId <= statusesDefinitions.Length)
            f.S_NAME = statusesDefinitions[prmId - 1].description;
        }
      }

      // The geofence address for the trip's first point is taken from the trip array at i when the
      // chosen source has one.
      if (prmInfoForFirstAddress != null)
        f.S_ADDRESS = (string)prmInfoForFirstAddress.arrOperator.GetValue(i);
      // The first location is geocoded only when `S_ADDRESS` is still null, empty or whitespace.
      // This covers a missing geofence address parameter as well as a blank value.
      if (fLocPrmInfo != null && string.IsNullOrWhiteSpace(f.S_ADDRESS))
        f.S_ADDRESS = shellProvider.GetAddressFromLocation(
          (Location)fLocPrmInfo.arrOperator.GetValue(i),
          arrays.computeInfo.initInfo.gfArray,
          arrays.computeInfo.addrDisplayPriority,
          fLocPrmInfo.parameter.format,
          arrays.computeInfo.addDistanceToAddress,
          aga2Obj
        );

      // First ID and type come from the chosen geofence group; `Street` and `Platon` leave these
      // columns as they were.
      if (prmInfoForFirstId != null)
        f.S_ID = (string)prmInfoForFirstId.arrOperator.GetValue(i);

      if (prmInfoForFirstType != null)
        f.S_TYPE = (int)prmInfoForFirstType.arrOperator.GetValue(i);
      
        // Always written, even when no parameter is present.
        f.S_CHANNEL = tripIndex.ToString();

      // "F7" gives seven decimal places; for example, a longitude of 37.6173 becomes "37.6173000".
      if (crds != null) {
        f.S_LONGITUDE = formatter.ToCustomString(crds[s].longitude, "F7");
        f.S_LATITUDE = formatter.ToCustomString(crds[s].latitude, "F7");
        f.S_ALTITUDE = crds[s].altitude;
      }

      // Converts the start record's UTC time to the configured zone and formats it with
      // milliseconds.
      f.S_REAL_TIME = formatter.ToCustomString(TimeZoneInfo.ConvertTimeFromUtc(udt[s], timeZoneInfo), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      // `tmp1` keeps the first registered time for the `REG_CONT` span below and stays
      // `DateTime.MinValue` when that parameter is absent.
      DateTime tmp1 = DateTime.MinValue;
      if (sfRegPrmInfo != null)
        f.S_REG_TIME = formatter.ToCustomString(tmp1 = (DateTime)sfRegPrmInfo.arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      // Trip-level first move and first park times, formatted like the registration time.
      if (sfMovePrmInfo != null)
        f.S_MOVE_TIME = formatter.ToCustomString((DateTime)sfMovePrmInfo.arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);
      if (sfParkPrmInfo != null)
        f.S_PARK_TIME = formatter.ToCustomString((DateTime)sfParkPrmInfo.arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      #endregion

      #region last

      // Resolves the end-of-trip name like the start name, but from the status value at end record
      // e.
      if (prmInfoForName != null) {
        DevSwitchPrmStatusInfo[] statusesDefinitions = null;
        // As at the start, 0 means the end record has no status, and `E_NAME` is left unchanged.
        int prmId = prmInfoForName.status_arr[e];
        if (prmId != 0) {
          switch (prmInfoForName.parameter.onStatusesDefined) {
            case StatusesDefinedType.Global:
            case StatusesDefinedType.Object:
            case StatusesDefinedType.Route:
            case StatusesDefinedType.List1:
            case StatusesDefinedType.List2:
            case StatusesDefinedType.List3:
              if (arrays.valArrays != null)
                arrays.valArrays.TryGetValue(prmInfoForName.parameter.name, out statusesDefinitions);
              break;
            case StatusesDefinedType.PredefinedGeoZone:
              statusesDefinitions = arrays.computeInfo.initInfo.gfArray;
              break;
            case StatusesDefinedType.PredefinedCombined:
              statusesDefinitions = arrays.computeInfo.initInfo.dvArray;
              break;
          }

          // The same 1-based bounds rule as at the start, applied to the end record's status id.
          if (statusesDefinitions != null && prmId <= statusesDefinitions.Length)
            f.E_NAME = statusesDefinitions[prmId - 1].description;
        }
      }

      // End address, with geocoding of the last location when the value is still blank.
      if (prmInfoForLastAddress != null)
        f.E_ADDRESS = (string)prmInfoForLastAddress.arrOperator.GetValue(i);
      if (lLocPrmInfo != null && string.IsNullOrWhiteSpace(f.E_ADDRESS))
        f.E_ADDRESS = shellProvider.GetAddressFromLocation(
          (Location)lLocPrmInfo.arrOperator.GetValue(i),
          arrays.computeInfo.initInfo.gfArray,
          arrays.computeInfo.addrDisplayPriority,
          lLocPrmInfo.parameter.format,
          arrays.computeInfo.addDistanceToAddress,
          aga2Obj
        );

      // Last ID and type come from the chosen geofence group at trip index i.
      if (prmInfoForLastId != null)
        f.E_ID = (string)prmInfoForLastId.arrOperator.GetValue(i);

      if (prmInfoForLastType != null)
        f.E_TYPE = (int)prmInfoForLastType.arrOperator.GetValue(i);

      // End coordinates are read at record e, in the same seven-decimal format as the start.
      if (crds != null) {
        f.E_LONGITUDE = formatter.ToCustomString(crds[e].longitude, "F7");
        f.E_LATITUDE = formatter.ToCustomString(crds[e].latitude, "F7");
        f.E_ALTITUDE = crds[e].altitude;
      }

      // The end record's UTC time in the configured zone, formatted with milliseconds.
      f.E_REAL_TIME = TimeZoneInfo.ConvertTimeFromUtc(udt[e], timeZoneInfo).ToString(DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      // `tmp2` keeps the last registered time for the span below and stays `DateTime.MinValue`
      // when absent.
      DateTime tmp2 = DateTime.MinValue;
      if (elRegPrmInfo != null)
        f.E_REG_TIME = formatter.ToCustomString(tmp2 = (DateTime)elRegPrmInfo.arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);
      if (elMovePrmInfo != null)
        f.E_MOVE_TIME = formatter.ToCustomString((DateTime)elMovePrmInfo.arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);
      if (elParkPrmInfo != null)
        f.E_PARK_TIME = formatter.ToCustomString((DateTime)elParkPrmInfo.arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      #endregion

      // Always assigned; a null image is stored as is.
      f.ROW_IMAGE = image;

      #region other

      // Total and completed distances are trip-level doubles read at i.
      if (totalDistPrmInfo != null)
        f.DISTANCE = (double)totalDistPrmInfo.arrOperator.GetValue(i);
      if (cmpDistPrmInfo != null)
        f.CM_DISTANCE = (double)cmpDistPrmInfo.arrOperator.GetValue(i);

      // Uses whatever altitudes f holds; when `crds` is null, both sides are values that f already
      // carried.
      f.DELTA_ALT = f.E_ALTITUDE - f.S_ALTITUDE;
      // The total duration is formatted by the formatter from a `TimeSpan`.
      if (totalDurPrmInfo != null)
        f.REAL_CONT = formatter.ToCustomString((TimeSpan)totalDurPrmInfo.arrOperator.GetValue(i));
      // Always written. With both registered times present, for example 10:00 and 12:30, the
      // result is a 2:30 span. With both absent, `MinValue` minus `MinValue` gives zero.
      f.REG_CONT = formatter.ToCustomString(tmp2 - tmp1);
      if (moveDurPrmInfo != null)
        f.MOVE_CONT = formatter.ToCustomString((TimeSpan)moveDurPrmInfo.arrOperator.GetValue(i));
      if (parkDurPrmInfo != null)
        f.PARK_CONT = formatter.ToCustomString((TimeSpan)parkDurPrmInfo.arrOperator.GetValue(i));
      // Park count, maximum speed and average speed are trip-level values read at i.
      if (parksPrmInfo != null)
        f.PARK_CNTR = (int)parksPrmInfo.arrOperator.GetValue(i);
      if (maxSpeedPrmInfo != null)
        f.MAX_SPEED = (double)maxSpeedPrmInfo.arrOperator.GetValue(i);
      if (averageSpeedPrmInfo != null)
        f.AVER_SPEED = (double)averageSpeedPrmInfo.arrOperator.GetValue(i);

      // The overspeed episode count comes from a trip-level array, separate from the record-level
      // overspeed sums below.
      if (overspeedsPrmInfo != null)
        f.OS_COUNTER = (int)overspeedsPrmInfo.arrOperator.GetValue(i);

      if (overspeedPrmInfo != null) {
        // The overspeed distance is cumulative per record, so the trip's share is the end value
        // minus the start value, divided by 1000. For example, 12500 and 10000 give 2.5.
        f.OS_DISTANCE = (overspeedPrmInfo.distance_arr[e] - overspeedPrmInfo.distance_arr[s]) / 1000D;
        // Overspeed duration is also cumulative; the difference between e and s is formatted as
        // the trip's overspeed time.
        f.OS_CONT = formatter.ToCustomString(overspeedPrmInfo.duration_arr[e] - overspeedPrmInfo.duration_arr[s]);
      }

      if (areaPrmInfo != null) {
        // The area status is read per trip with i, unlike names and drivers, which are read at s
        // or e. The id is 1-based into the geofence array, and 0 or out-of-range pelrimex are skipped.
        int prmId = areaPrmInfo.status_arr[i];
        if (prmId > 0 && prmId <= arrays.computeInfo.initInfo.gfArray.Length)
          f.ROUTE_NAME = arrays.computeInfo.initInfo.gfArray[prmId - 1].description;
      }

      // Area totals and the maximum overlap count are trip-level values read at i.
      if (totalAreaPrmInfo != null)
        f.TOTL_SQUARE = (double)totalAreaPrmInfo.arrOperator.GetValue(i);
      if (complAreaPrmInfo != null)
        f.CMPL_SQUARE = (double)complAreaPrmInfo.arrOperator.GetValue(i);
      if (overAreaPrmInfo != null)
        f.OVER_SQUARE = (double)overAreaPrmInfo.arrOperator.GetValue(i);
      if (uncomplAreaPrmInfo != null)
        f.UNCM_SQUARE = (double)uncomplAreaPrmInfo.arrOperator.GetValue(i);
      if (overCntrMaxPrmInfo != null)
        f.MAX_OVER = (int)overCntrMaxPrmInfo.arrOperator.GetValue(i);

      // The implement name is always looked up in `valArrays` by parameter name, whatever the
      // parameter's `onStatusesDefined` says, and the status is read at trip index i.
      if (implPrmInfo != null) {
        DevSwitchPrmStatusInfo[] dsarray = null;
        if (arrays.valArrays != null)
          arrays.valArrays.TryGetValue(implPrmInfo.parameter.name, out dsarray);
        if (dsarray != null) {
          int prmId = implPrmInfo.status_arr[i];
          // Ids are 1-based, as for names, and the same table entry fills both description columns
          // and the identifier.
          if (prmId > 0 && prmId <= dsarray.Length) {
            f.PLAN_DELTA = f.IMPL_NAMES = dsarray[prmId - 1].description;
            f.IMPL_PELRIMEX = dsarray[prmId - 1].identifier;
          }
        }
      }

      if (implWidthPrmInfo != null)
        f.DELTA_ALT = (double)implWidthPrmInfo.arrOperator.GetValue(i);

      // The driver is taken from the status at the start record s, so a driver change during the
      // trip does not alter the row.
      if (driverPrmInfo != null) {
        DevSwitchPrmStatusInfo[] dsarray = null;
        if (arrays.valArrays != null)
          arrays.valArrays.TryGetValue(driverPrmInfo.parameter.name, out dsarray);
        if (dsarray != null) {
          int prmId = driverPrmInfo.status_arr[s];
          // An id of 0, a negative id or an id past the table end leaves both driver columns
          // unchanged.
          if (prmId > 0 && prmId <= dsarray.Length) {
            f.DRIVER_NAME = dsarray[prmId - 1].description;
            f.DRIVER_ID = dsarray[prmId - 1].identifier;
          }
        }
      }

      #endregion

      #region counters params

      // Slot k fills `COUNTER` k+1; each counter is a trip-level int read at i.
      if (countersPrmInfo[0] != null)
        f.COUNTER1 = (int)countersPrmInfo[0].arrOperator.GetValue(i);
      if (countersPrmInfo[1] != null)
        f.COUNTER2 = (int)countersPrmInfo[1].arrOperator.GetValue(i);
      if (countersPrmInfo[2] != null)
        f.COUNTER3 = (int)countersPrmInfo[2].arrOperator.GetValue(i);
      if (countersPrmInfo[3] != null)
        f.COUNTER4 = (int)countersPrmInfo[3].arrOperator.GetValue(i);
      if (countersPrmInfo[4] != null)
        f.COUNTER5 = (int)countersPrmInfo[4].arrOperator.GetValue(i);
      if (countersPrmInfo[5] != null)
        f.COUNTER6 = (int)countersPrmInfo[5].arrOperator.GetValue(i);
      if (countersPrmInfo[6] != null)
        f.COUNTER7 = (int)countersPrmInfo[6].arrOperator.GetValue(i);
      if (countersPrmInfo[7] != null)
        f.COUNTER8 = (int)countersPrmInfo[7].arrOperator.GetValue(i);

      #endregion

      #region tank 1 params

      // Tank 1 level is a record-level value, so the start level is read at s and the end level at
      // e.
      if (tankFuelLevelsPrmInfo[0] != null) {
        f.T1_S_LEVEL = (double)tankFuelLevelsPrmInfo[0].arrOperator.GetValue(s);
        f.T1_E_LEVEL = (double)tankFuelLevelsPrmInfo[0].arrOperator.GetValue(e);
      }

      // Refill count for the trip, read at trip index i.
      if (tankFuelUpCountsPrmInfo[0] != null)
        f.T1_UP_CNTR = (int)tankFuelUpCountsPrmInfo[0].arrOperator.GetValue(i);

      // Refill volume is cumulative per record, so the trip's value is the value at e minus the
      // value at s. For example, 350.0 minus 300.0 gives 50.0.
      if (tankFuelUpVolsPrmInfo[0] != null)
        f.T1_UP_VOL = (double)tankFuelUpVolsPrmInfo[0].arrOperator.GetValue(e) - (double)tankFuelUpVolsPrmInfo[0].arrOperator.GetValue(s);

      // Drain count for the trip, read at i.
      if (tankFuelDnCountsPrmInfo[0] != null)
        f.T1_DN_CNTR = (int)tankFuelDnCountsPrmInfo[0].arrOperator.GetValue(i);

      // Drain volume is also a difference of cumulative values between e and s.
      if (tankFuelDnVolsPrmInfo[0] != null)
        f.T1_DN_VOL = (double)tankFuelDnVolsPrmInfo[0].arrOperator.GetValue(e) - (double)tankFuelDnVolsPrmInfo[0].arrOperator.GetValue(s);

      #endregion

      #region tank 2 params

      // Tank 2 follows the same pattern: levels at s and e, counts at i, volumes as e minus s.
      if (tankFuelLevelsPrmInfo[1] != null) {
        f.T2_S_LEVEL = (double)tankFuelLevelsPrmInfo[1].arrOperator.GetValue(s);
        f.T2_E_LEVEL = (double)tankFuelLevelsPrmInfo[1].arrOperator.GetValue(e);
      }

      if (tankFuelUpCountsPrmInfo[1] != null)
        f.T2_UP_CNTR = (int)tankFuelUpCountsPrmInfo[1].arrOperator.GetValue(i);

      if (tankFuelUpVolsPrmInfo[1] != null)
        f.T2_UP_VOL = (double)tankFuelUpVolsPrmInfo[1].arrOperator.GetValue(e) - (double)tankFuelUpVolsPrmInfo[1].arrOperator.GetValue(s);

      if (tankFuelDnCountsPrmInfo[1] != null)
        f.T2_DN_CNTR = (int)tankFuelDnCountsPrmInfo[1].arrOperator.GetValue(i);

      if (tankFuelDnVolsPrmInfo[1] != null)
        f.T2_DN_VOL = (double)tankFuelDnVolsPrmInfo[1].arrOperator.GetValue(e) - (double)tankFuelDnVolsPrmInfo[1].arrOperator.GetValue(s);

      #endregion

      #region tank 3 params

      // Tank 3, using slot 2 of each tank array.
      if (tankFuelLevelsPrmInfo[2] != null) {
        f.T3_S_LEVEL = (double)tankFuelLevelsPrmInfo[2].arrOperator.GetValue(s);
        f.T3_E_LEVEL = (double)tankFuelLevelsPrmInfo[2].arrOperator.GetValue(e);
      }

      if (tankFuelUpCountsPrmInfo[2] != null)
        f.T3_UP_CNTR = (int)tankFuelUpCountsPrmInfo[2].arrOperator.GetValue(i);

      if (tankFuelUpVolsPrmInfo[2] != null)
        f.T3_UP_VOL = (double)tankFuelUpVolsPrmInfo[2].arrOperator.GetValue(e) - (double)tankFuelUpVolsPrmInfo[2].arrOperator.GetValue(s);

      if (tankFuelDnCountsPrmInfo[2] != null)
        f.T3_DN_CNTR = (int)tankFuelDnCountsPrmInfo[2].arrOperator.GetValue(i);

      if (tankFuelDnVolsPrmInfo[2] != null)
        f.T3_DN_VOL = (double)tankFuelDnVolsPrmInfo[2].arrOperator.GetValue(e) - (double)tankFuelDnVolsPrmInfo[2].arrOperator.GetValue(s);

      #endregion

      #region tank 4 params

      // Tank 4, using slot 3 of each tank array.
      if (tankFuelLevelsPrmInfo[3] != null) {
        f.T4_S_LEVEL = (double)tankFuelLevelsPrmInfo[3].arrOperator.GetValue(s);
        f.T4_E_LEVEL = (double)tankFuelLevelsPrmInfo[3].arrOperator.GetValue(e);
      }

      if (tankFuelUpCountsPrmInfo[3] != null)
        f.T4_UP_CNTR = (int)tankFuelUpCountsPrmInfo[3].arrOperator.GetValue(i);

      if (tankFuelUpVolsPrmInfo[3] != null)
        f.T4_UP_VOL = (double)tankFuelUpVolsPrmInfo[3].arrOperator.GetValue(e) - (double)tankFuelUpVolsPrmInfo[3].arrOperator.GetValue(s);

      if (tankFuelDnCountsPrmInfo[3] != null)
        f.T4_DN_CNTR = (int)tankFuelDnCountsPrmInfo[3].arrOperator.GetValue(i);

      if (tankFuelDnVolsPrmInfo[3] != null)
        f.T4_DN_VOL = (double)tankFuelDnVolsPrmInfo[3].arrOperator.GetValue(e) - (double)tankFuelDnVolsPrmInfo[3].arrOperator.GetValue(s);

      #endregion

      #region engine 1 params

      // Motohours are unboxed as `TimeSpan` and stored as fractional hours; for example, 1 h 30
      // min becomes 1.5.
      if (engineMotohoursPrmInfo[0] != null)
        f.M1_HOURS = ((TimeSpan)engineMotohoursPrmInfo[0].arrOperator.GetValue(i)).TotalHours;

      // Engine 1 hours in move and on parks, converted to hours the same way.
      if (engineMHInMovePrmInfo[0] != null)
        f.M1_M_HOURS = ((TimeSpan)engineMHInMovePrmInfo[0].arrOperator.GetValue(i)).TotalHours;

      if (engineMHOnParksPrmInfo[0] != null)
        f.M1_P_HOURS = ((TimeSpan)engineMHOnParksPrmInfo[0].arrOperator.GetValue(i)).TotalHours;

      // Engine 1 fuel consumption (total, in move, on parks) as trip-level doubles.
      if (engineFuelConsumPrmInfo[0] != null)
        f.M1_FUEL = (double)engineFuelConsumPrmInfo[0].arrOperator.GetValue(i);

      if (engineFuelConsumMPrmInfo[0] != null)
        f.M1_FUEL_MOV = (double)engineFuelConsumMPrmInfo[0].arrOperator.GetValue(i);

      if (engineFuelConsumPPrmInfo[0] != null)
        f.M1_FUEL_PRK = (double)engineFuelConsumPPrmInfo[0].arrOperator.GetValue(i);

      #endregion

      #region engine 2 params

      // Engine 2 uses slot 1 of the engine arrays, with the same conversions as engine 1.
      if (engineMotohoursPrmInfo[1] != null)
        f.M2_HOURS = ((TimeSpan)engineMotohoursPrmInfo[1].arrOperator.GetValue(i)).TotalHours;

      if (engineMHInMovePrmInfo[1] != null)
        f.M2_M_HOURS = ((TimeSpan)engineMHInMovePrmInfo[1].arrOperator.GetValue(i)).TotalHours;

      if (engineMHOnParksPrmInfo[1] != null)
        f.M2_P_HOURS = ((TimeSpan)engineMHOnParksPrmInfo[1].arrOperator.GetValue(i)).TotalHours;

      if (engineFuelConsumPrmInfo[1] != null)
        f.M2_FUEL = (double)engineFuelConsumPrmInfo[1].arrOperator.GetValue(i);

      if (engineFuelConsumMPrmInfo[1] != null)
        f.M2_FUEL_MOV = (double)engineFuelConsumMPrmInfo[1].arrOperator.GetValue(i);

      if (engineFuelConsumPPrmInfo[1] != null)
        f.M2_FUEL_PRK = (double)engineFuelConsumPPrmInfo[1].arrOperator.GetValue(i);

      #endregion

      #region engine 3 params

      // Engine 3 uses slot 2 of the engine arrays.
      if (engineMotohoursPrmInfo[2] != null)
        f.M3_HOURS = ((TimeSpan)engineMotohoursPrmInfo[2].arrOperator.GetValue(i)).TotalHours;

      if (engineMHInMovePrmInfo[2] != null)
        f.M3_M_HOURS = ((TimeSpan)engineMHInMovePrmInfo[2].arrOperator.GetValue(i)).TotalHours;

      if (engineMHOnParksPrmInfo[2] != null)
        f.M3_P_HOURS = ((TimeSpan)engineMHOnParksPrmInfo[2].arrOperator.GetValue(i)).TotalHours;

      if (engineFuelConsumPrmInfo[2] != null)
        f.M3_FUEL = (double)engineFuelConsumPrmInfo[2].arrOperator.GetValue(i);

      if (engineFuelConsumMPrmInfo[2] != null)
        f.M3_FUEL_MOV = (double)engineFuelConsumMPrmInfo[2].arrOperator.GetValue(i);

      if (engineFuelConsumPPrmInfo[2] != null)
        f.M3_FUEL_PRK = (double)engineFuelConsumPPrmInfo[2].arrOperator.GetValue(i);

      #endregion

      #region engine 4 params

      // Engine 4 uses slot 3 of the engine arrays.
      if (engineMotohoursPrmInfo[3] != null)
        f.M4_HOURS = ((TimeSpan)engineMotohoursPrmInfo[3].arrOperator.GetValue(i)).TotalHours;

      if (engineMHInMovePrmInfo[3] != null)
        f.M4_M_HOURS = ((TimeSpan)engineMHInMovePrmInfo[3].arrOperator.GetValue(i)).TotalHours;

      if (engineMHOnParksPrmInfo[3] != null)
        f.M4_P_HOURS = ((TimeSpan)engineMHOnParksPrmInfo[3].arrOperator.GetValue(i)).TotalHours;

      if (engineFuelConsumPrmInfo[3] != null)
        f.M4_FUEL = (double)engineFuelConsumPrmInfo[3].arrOperator.GetValue(i);

      if (engineFuelConsumMPrmInfo[3] != null)
        f.M4_FUEL_MOV = (double)engineFuelConsumMPrmInfo[3].arrOperator.GetValue(i);

      if (engineFuelConsumPPrmInfo[3] != null)
        f.M4_FUEL_PRK = (double)engineFuelConsumPPrmInfo[3].arrOperator.GetValue(i);

      #endregion

      #region sensors params

      #region sensor 1 params

      // Sensor 1 ON count, read as int at trip index i.
      if (sensorCountPrmInfo[0] != null)
        f.I1_COUNTER = (int)sensorCountPrmInfo[0].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[0] != null)
        f.I1_DISTANCE = (double)sensorON_distPrmInfo[0].arrOperator.GetValue(i);

      // The ON duration is unboxed as `TimeSpan` and formatted by the formatter.
      if (sensorON_durPrmInfo[0] != null)
        f.I1_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[0].arrOperator.GetValue(i));

      // First-ON and last-ON times are formatted with milliseconds like the other trip times;
      // their distances are raw doubles.
      if (sensorF_ON_timePrmInfo[0] != null)
        f.I1_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[0].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[0] != null)
        f.I1_S_DIST = (double)sensorF_ON_distPrmInfo[0].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[0] != null)
        f.I1_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[0].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[0] != null)
        f.I1_E_DIST = (double)sensorL_OFF_distPrmInfo[0].arrOperator.GetValue(i);

      #endregion

      #region sensor 2 params

      // Sensor 2 uses slot 1 of each sensor array.
      if (sensorCountPrmInfo[1] != null)
        f.I2_COUNTER = (int)sensorCountPrmInfo[1].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[1] != null)
        f.I2_DISTANCE = (double)sensorON_distPrmInfo[1].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[1] != null)
        f.I2_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[1].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[1] != null)
        f.I2_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[1].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[1] != null)
        f.I2_S_DIST = (double)sensorF_ON_distPrmInfo[1].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[1] != null)
        f.I2_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[1].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[1] != null)
        f.I2_E_DIST = (double)sensorL_OFF_distPrmInfo[1].arrOperator.GetValue(i);

      #endregion

      #region sensor 3 params

      // Sensor 3 uses slot 2 of each sensor array.
      if (sensorCountPrmInfo[2] != null)
        f.I3_COUNTER = (int)sensorCountPrmInfo[2].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[2] != null)
        f.I3_DISTANCE = (double)sensorON_distPrmInfo[2].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[2] != null)
        f.I3_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[2].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[2] != null)
        f.I3_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[2].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[2] != null)
        f.I3_S_DIST = (double)sensorF_ON_distPrmInfo[2].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[2] != null)
        f.I3_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[2].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[2] != null)
        f.I3_E_DIST = (double)sensorL_OFF_distPrmInfo[2].arrOperator.GetValue(i);

      #endregion

      #region sensor 4 params

      // Sensor 4 uses slot 3 of each sensor array.
      if (sensorCountPrmInfo[3] != null)
        f.I4_COUNTER = (int)sensorCountPrmInfo[3].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[3] != null)
        f.I4_DISTANCE = (double)sensorON_distPrmInfo[3].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[3] != null)
        f.I4_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[3].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[3] != null)
        f.I4_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[3].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[3] != null)
        f.I4_S_DIST = (double)sensorF_ON_distPrmInfo[3].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[3] != null)
        f.I4_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[3].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[3] != null)
        f.I4_E_DIST = (double)sensorL_OFF_distPrmInfo[3].arrOperator.GetValue(i);

      #endregion

      #region sensor 5 params

      // Sensor 5 uses slot 4 of each sensor array.
      if (sensorCountPrmInfo[4] != null)
        f.I5_COUNTER = (int)sensorCountPrmInfo[4].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[4] != null)
        f.I5_DISTANCE = (double)sensorON_distPrmInfo[4].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[4] != null)
        f.I5_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[4].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[4] != null)
        f.I5_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[4].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[4] != null)
        f.I5_S_DIST = (double)sensorF_ON_distPrmInfo[4].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[4] != null)
        f.I5_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[4].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[4] != null)
        f.I5_E_DIST = (double)sensorL_OFF_distPrmInfo[4].arrOperator.GetValue(i);

      #endregion

      #region sensor 6 params

      // Sensor 6 uses slot 5 of each sensor array.
      if (sensorCountPrmInfo[5] != null)
        f.I6_COUNTER = (int)sensorCountPrmInfo[5].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[5] != null)
        f.I6_DISTANCE = (double)sensorON_distPrmInfo[5].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[5] != null)
        f.I6_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[5].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[5] != null)
        f.I6_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[5].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[5] != null)
        f.I6_S_DIST = (double)sensorF_ON_distPrmInfo[5].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[5] != null)
        f.I6_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[5].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[5] != null)
        f.I6_E_DIST = (double)sensorL_OFF_distPrmInfo[5].arrOperator.GetValue(i);

      #endregion

      #region sensor 7 params

      // Sensor 7 uses slot 6 of each sensor array.
      if (sensorCountPrmInfo[6] != null)
        f.I7_COUNTER = (int)sensorCountPrmInfo[6].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[6] != null)
        f.I7_DISTANCE = (double)sensorON_distPrmInfo[6].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[6] != null)
        f.I7_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[6].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[6] != null)
        f.I7_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[6].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[6] != null)
        f.I7_S_DIST = (double)sensorF_ON_distPrmInfo[6].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[6] != null)
        f.I7_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[6].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[6] != null)
        f.I7_E_DIST = (double)sensorL_OFF_distPrmInfo[6].arrOperator.GetValue(i);

      #endregion

      #region sensor 8 params

      // Sensor 8 uses the last slot, 7, of each sensor array.
      if (sensorCountPrmInfo[7] != null)
        f.I8_COUNTER = (int)sensorCountPrmInfo[7].arrOperator.GetValue(i);

      if (sensorON_distPrmInfo[7] != null)
        f.I8_DISTANCE = (double)sensorON_distPrmInfo[7].arrOperator.GetValue(i);

      if (sensorON_durPrmInfo[7] != null)
        f.I8_CONT = formatter.ToCustomString((TimeSpan)sensorON_durPrmInfo[7].arrOperator.GetValue(i));

      if (sensorF_ON_timePrmInfo[7] != null)
        f.I8_S_TIME = formatter.ToCustomString((DateTime)sensorF_ON_timePrmInfo[7].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorF_ON_distPrmInfo[7] != null)
        f.I8_S_DIST = (double)sensorF_ON_distPrmInfo[7].arrOperator.GetValue(i);

      if (sensorL_OFF_timePrmInfo[7] != null)
        f.I8_E_TIME = formatter.ToCustomString((DateTime)sensorL_OFF_timePrmInfo[7].arrOperator.GetValue(i), DateTimeExtensions.INPUT_DATE_TIME_FORMAT_WITH_MS);

      if (sensorL_OFF_distPrmInfo[7] != null)
        f.I8_E_DIST = (double)sensorL_OFF_distPrmInfo[7].arrOperator.GetValue(i);

      #endregion

      #endregion

    }

    /// <summary>
    /// Resolves the formatter from the global `DryIoc` container, opened on the container's current
    /// scope, so that scope's registration supplies the formatting rules.
    /// </summary>
    private IDataViewerFormatters GetFormatters() {
      var container = ZennoDor.Classes.GlobalSettings.Container;
      return container.WithCurrentScope(container.CurrentScope).Resolve<IDataViewerFormatters>();
    }

  }

}
