/*
 * Builds one row of trip statistics by copying per-device parameter values into an AGListFields
 * object. The constructor looks up every parameter the row may use, by name or alias, once.
 * Trip-level parameters go through the param arrays and the combined count x; tabular ones come
 * straight from the data. A field stays null when its parameter is absent or fails a type check.
 * Fill then reads only the non-null fields: trip-level values at index J, start-point values at I1
 * and end-point values at I2. A formatter resolved from the DryIoc container turns times, spans
 * and coordinates into strings. The constructor must run before Fill, which only reads the stored
 * fields.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DryIoc;
using System;
using System.Drawing;

internal class CalcStatistics
{
    /// <summary>
    /// Source arrays kept for Fill. Status lists are read from its valArrays (keyed by parameter
    /// name) and from computeInfo.initInfo.gfArray.
    /// </summary>
    private DataArrays data;
    /// <summary>
    /// Target zone for S_REAL_TIME and E_REAL_TIME. times[I1] and times[I2] are converted from UTC
    /// into this zone.
    /// </summary>
    private TimeZoneInfo timeZone;
    /// <summary>
    /// Point timestamps indexed by I1 and I2. They go through TimeZoneInfo.ConvertTimeFromUtc,
    /// which throws ArgumentException for a value whose Kind is Local.
    /// </summary>
    private DateTime[] times;
    /// <summary>
    /// Point coordinates indexed by I1 and I2. When this is null, Fill leaves every longitude,
    /// latitude and altitude column untouched.
    /// </summary>
    private Coordinates[] coords;
    /// <summary>
    /// Location-typed trip values. They are used only as a fallback: Fill geocodes them when the
    /// alias-based address column is still blank.
    /// </summary>
    private DevPrmReadingInfo startLocation;
    private DevPrmReadingInfo endLocation;
    /// <summary>
    /// DateTime-typed trip values read at J. The registration pair also feeds the REG_CONT span in
    /// Fill.
    /// </summary>
    private DevPrmReadingInfo startRegTime;
    private DevPrmReadingInfo endRegTime;
    private DevPrmReadingInfo startParkTime;
    private DevPrmReadingInfo endParkTime;
    private DevPrmReadingInfo startMoveTime;
    private DevPrmReadingInfo endMoveTime;
    /// <summary>
    /// Tabular status parameters for the Park, Idle, Move and Back selections. The constructor
    /// nulls each one unless it is a Switch with dynamic statuses, so Fill's status-name lookup
    /// only runs on such parameters.
    /// </summary>
    private DevPrmReadingInfo parkObject;
    private DevPrmReadingInfo idleObject;
    private DevPrmReadingInfo moveObject;
    /// <summary>
    /// Move-selection id, address and type values read at J. Fill uses them only when called with
    /// Select.Move.
    /// </summary>
    private DevPrmReadingInfo moveStartId;
    private DevPrmReadingInfo moveEndId;
    private DevPrmReadingInfo moveStartAddress;
    private DevPrmReadingInfo moveEndAddress;
    private DevPrmReadingInfo moveStartType;
    private DevPrmReadingInfo moveEndType;
    /// <summary>
    /// Back-selection counterparts of the move fields. Fill uses them only when called with
    /// Select.Back.
    /// </summary>
    private DevPrmReadingInfo backObject;
    private DevPrmReadingInfo backStartId;
    private DevPrmReadingInfo backEndId;
    private DevPrmReadingInfo backStartAddress;
    private DevPrmReadingInfo backEndAddress;
    private DevPrmReadingInfo backStartType;
    private DevPrmReadingInfo backEndType;
    /// <summary>
    /// Trip-level scalars and spans, each read at index J and copied or formatted into one column.
    /// </summary>
    private DevPrmReadingInfo distance;
    private DevPrmReadingInfo cmDistance;
    private DevPrmReadingInfo realDuration;
    private DevPrmReadingInfo moveDuration;
    private DevPrmReadingInfo parkDuration;
    private DevPrmReadingInfo parkCounter;
    private DevPrmReadingInfo maxSpeed;
    private DevPrmReadingInfo averageSpeed;
    /// <summary>
    /// Tabular Switch parameter. Fill reads no value from it, only the difference of its
    /// distance_arr and duration_arr between I1 and I2.
    /// </summary>
    private DevPrmReadingInfo osSwitch;
    private DevPrmReadingInfo osCounter;
    /// <summary>
    /// Trip-level parameter whose status_arr[J] is a 1-based index into gfArray, giving ROUTE_NAME.
    /// </summary>
    private DevPrmReadingInfo route;
    private DevPrmReadingInfo totalSquare;
    private DevPrmReadingInfo completedSquare;
    private DevPrmReadingInfo overSquare;
    private DevPrmReadingInfo uncompletedSquare;
    private DevPrmReadingInfo maxOver;
    /// <summary>
    /// Trip-level parameter whose status_arr[J] is a 1-based index into the valArrays list stored
    /// under its own name.
    /// </summary>
    private DevPrmReadingInfo implement;
    private DevPrmReadingInfo deltaAltitude;
    /// <summary>
    /// Tabular parameter whose status at the start point I1 selects a driver description and
    /// identifier from valArrays.
    /// </summary>
    private DevPrmReadingInfo driver;
    /// <summary>
    /// Slot j holds alias CNTR_(j+1), so counters[0] feeds COUNTER1 and counters[7] feeds COUNTER8.
    /// </summary>
    private DevPrmReadingInfo[] counters = new DevPrmReadingInfo[8];
    /// <summary>
    /// Four tanks per slot. Levels and up/down volumes are tabular and read at I1 and I2. Up/down
    /// counts are trip-level and read at J.
    /// </summary>
    private DevPrmReadingInfo[] tankLevels = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankUpCounts = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankUpVolumes = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankDownCounts = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] tankDownVolumes = new DevPrmReadingInfo[4];
    /// <summary>
    /// Four motors per slot, all trip-level and read at J. The hour fields hold TimeSpan values
    /// that Fill turns into TotalHours.
    /// </summary>
    private DevPrmReadingInfo[] motorHours = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] motorMoveHours = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] motorParkHours = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] motorFuel = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] motorFuelMove = new DevPrmReadingInfo[4];
    private DevPrmReadingInfo[] motorFuelPark = new DevPrmReadingInfo[4];
    /// <summary>
    /// Eight route intervals per slot. Slot n feeds columns I(n+1)_*, all read at J.
    /// </summary>
    private DevPrmReadingInfo[] intervalCounters = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] intervalDistances = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] intervalDurations = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] intervalStartTimes = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] intervalStartDistances = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] intervalEndTimes = new DevPrmReadingInfo[8];
    private DevPrmReadingInfo[] intervalEndDistances = new DevPrmReadingInfo[8];
    /// <summary>
    /// Resolves every parameter up front so Fill does no name lookups. Each lookup passes the
    /// expected ReturnType, and the unboxing casts in Fill use the same types, so keep the two in
    /// step when editing either. A lookup that finds nothing leaves its field null, and Fill skips
    /// it.
    /// </summary>
    public CalcStatistics(DataArrays inf, Array[] param)
    {
        this.data = inf;
        int j;
        int k;
        int l;
        int n;

        this.timeZone = inf.computeInfo.initInfo.timeZoneInfo;
        this.times = inf.udt;
        this.coords = inf.crds;
        // Direct cast: a prmsInfo of any other type throws InvalidCastException here, before any
        // field is set.
        DevPrmInfoExpData prmsInfo = (DevPrmInfoExpData)inf.computeInfo.prmsInfo;
        // Sum of the UsingInTrip-filtered counts over the three tabular parameter lists. The same
        // x is passed to every trip-level lookup below.
        int x = DeviceDataHandler.getParamsNumber(prmsInfo.tabularCrdIndParameters, ParametersAddFilter.UsingInTrip) + DeviceDataHandler.getParamsNumber(prmsInfo.tabularCrdDepParameters, ParametersAddFilter.UsingInTrip) + DeviceDataHandler.getParamsNumber(prmsInfo.tabularTskDepParameters, ParametersAddFilter.UsingInTrip);
        // Trip-level lookups by name, each with the type that Fill later casts the value to.
        this.startLocation = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:S_ADDRESS", ReturnType.Location, x);
        this.endLocation = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:E_ADDRESS", ReturnType.Location, x);
        this.startRegTime = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:S_REG_TIME", ReturnType.DateTime, x);
        this.endRegTime = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:E_REG_TIME", ReturnType.DateTime, x);
        this.startParkTime = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:S_PARK_TIME", ReturnType.DateTime, x);
        this.endParkTime = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:E_PARK_TIME", ReturnType.DateTime, x);
        this.startMoveTime = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:S_MOVE_TIME", ReturnType.DateTime, x);
        this.endMoveTime = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:E_MOVE_TIME", ReturnType.DateTime, x);
        // Tabular lookup. Its status_arr, not its value, is what Fill uses.
        this.parkObject = DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(inf, "COGISTICS:PARK_ID", ReturnType.String);
        // Anything other than a Switch with dynamic statuses is discarded, so Fill treats it as
        // absent.
        if (this.parkObject != null && (this.parkObject.parameter.type != DeviceParameterType.Switch || !this.parkObject.parameter.hasDynamicStatuses))
        {
            this.parkObject = null;
        }
        this.idleObject = DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(inf, "COGISTICS:IDLE_ID", ReturnType.String);
        if (this.idleObject != null && (this.idleObject.parameter.type != DeviceParameterType.Switch || !this.idleObject.parameter.hasDynamicStatuses))
        {
            this.idleObject = null;
        }
        // Tries the UInt64 form first and falls back to UInt32 through ??. Only if both are
        // missing does moveObject stay null before the Switch check.
        this.moveObject = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "START_OBJ:ID", ReturnType.UInt64) ?? DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "START_OBJ:ID", ReturnType.UInt32);
        if (this.moveObject != null && (this.moveObject.parameter.type != DeviceParameterType.Switch || !this.moveObject.parameter.hasDynamicStatuses))
        {
            this.moveObject = null;
        }
        // Alias-based Move-selection values. Int32 types are unboxed into S_TYPE and E_TYPE.
        this.moveStartId = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "START_OBJ:S_ID", ReturnType.String, x);
        this.moveEndId = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "START_OBJ:E_ID", ReturnType.String, x);
        this.moveStartAddress = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "START_OBJ:S_ADDRESS", ReturnType.String, x);
        this.moveEndAddress = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "START_OBJ:E_ADDRESS", ReturnType.String, x);
        this.moveStartType = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "START_OBJ:S_TYPE", ReturnType.Int32, x);
        this.moveEndType = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "START_OBJ:E_TYPE", ReturnType.Int32, x);
        // Same UInt64-then-UInt32 fallback and Switch check as moveObject, for the Back selection.
        this.backObject = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "END_OBJ:ID", ReturnType.UInt64) ?? DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "END_OBJ:ID", ReturnType.UInt32);
        if (this.backObject != null && (this.backObject.parameter.type != DeviceParameterType.Switch || !this.backObject.parameter.hasDynamicStatuses))
        {
            this.backObject = null;
        }
        this.backStartId = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "END_OBJ:S_ID", ReturnType.String, x);
        this.backEndId = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "END_OBJ:E_ID", ReturnType.String, x);
        this.backStartAddress = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "END_OBJ:S_ADDRESS", ReturnType.String, x);
        this.backEndAddress = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "END_OBJ:E_ADDRESS", ReturnType.String, x);
        this.backStartType = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "END_OBJ:S_TYPE", ReturnType.Int32, x);
        this.backEndType = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "END_OBJ:E_TYPE", ReturnType.Int32, x);
        this.distance = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:DISTANCE", ReturnType.Double, x);
        // Looked up by alias, unlike distance above, which is looked up by name.
        this.cmDistance = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "COGISTICS:CM_DISTANCE", ReturnType.Double, x);
        this.realDuration = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:REAL_TIME", ReturnType.TimeSpan, x);
        this.moveDuration = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:MOVE_DURATION", ReturnType.TimeSpan, x);
        this.parkDuration = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:PARK_DURATION", ReturnType.TimeSpan, x);
        this.parkCounter = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:PARK_COUNTER", ReturnType.Int32, x);
        this.maxSpeed = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:MAX_SPEED", ReturnType.Double, x);
        this.averageSpeed = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "COGISTICS:AVER_SPEED", ReturnType.Double, x);
        // Only the Switch type is required here, not dynamic statuses, because Fill reads just the
        // cumulative distance and duration arrays.
        this.osSwitch = DevPrmReadingInfo.getTabularDevPrmReadingInfoByName(inf, "OS_TIME", ReturnType.Boolean);
        if (this.osSwitch != null && this.osSwitch.parameter.type != DeviceParameterType.Switch)
        {
            this.osSwitch = null;
        }
        // Trip-level lookups by name for counters, route, area, altitude and implement values read
        // at J.
        this.osCounter = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "OS_TOTAL_COUNTER", ReturnType.Int32, x);
        this.route = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "ROUTE_ID", ReturnType.UInt32, x);
        this.totalSquare = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "TOTAL_SQUARE", ReturnType.Double, x);
        this.completedSquare = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "CMPL_SQUARE", ReturnType.Double, x);
        this.overSquare = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "OVER_SQUARE", ReturnType.Double, x);
        this.uncompletedSquare = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "UNCM_SQUARE", ReturnType.Double, x);
        this.maxOver = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "MAX_OVER", ReturnType.Int32, x);
        this.implement = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "IMPLEMENT_ID", ReturnType.UInt32, x);
        this.deltaAltitude = DevPrmReadingInfo.getTripDevPrmReadingInfoByName(inf, param, "DELTA_ALT", ReturnType.Double, x);
        // Looked up by alias, with no Switch check. Fill still requires a matching valArrays entry
        // before it writes a driver name.
        this.driver = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "DRV_ID", ReturnType.UInt32);
        for (j = 0; j < 8; j++)
        {
            // (j + 1) makes the aliases 1-based: j = 0 gives CNTR_1 and j = 7 gives CNTR_8.
            this.counters[j] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "CNTR_" + (j + 1).ToString(), ReturnType.Int32);
        }
        for (k = 0; k < 4; k++)
        {
            // k = 0 builds CCHARS_OBJ_1:VAL_LEV. The same prefix is reused for the count and
            // volume aliases of that tank.
            this.tankLevels[k] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "CCHARS_OBJ_" + (k + 1).ToString() + ":VAL_LEV", ReturnType.Double);
            // The up and down counts are trip-level lookups, so they take param and x. The levels
            // and volumes beside them are tabular.
            this.tankUpCounts[k] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "CCHARS_OBJ_" + (k + 1).ToString() + ":COUNT_UP", ReturnType.Int32, x);
            this.tankUpVolumes[k] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "CCHARS_OBJ_" + (k + 1).ToString() + ":VAL_UP", ReturnType.Double);
            this.tankDownCounts[k] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "CCHARS_OBJ_" + (k + 1).ToString() + ":COUNT_DN", ReturnType.Int32, x);
            this.tankDownVolumes[k] = DevPrmReadingInfo.getTabularDevPrmReadingInfoByAlias(inf, "CCHARS_OBJ_" + (k + 1).ToString() + ":VAL_DN", ReturnType.Double);
        }
        for (l = 0; l < 4; l++)
        {
            // l = 2 builds MOTOR_3:MOVE_DURATION. All six motor values are trip-level and read at
            // J in Fill.
            this.motorHours[l] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "MOTOR_" + (l + 1).ToString() + ":MOVE_DURATION", ReturnType.TimeSpan, x);
            this.motorMoveHours[l] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "MOTOR_" + (l + 1).ToString() + ":MOVE_DURATION_M", ReturnType.TimeSpan, x);
            this.motorParkHours[l] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "MOTOR_" + (l + 1).ToString() + ":MOVE_DURATION_P", ReturnType.TimeSpan, x);
            this.motorFuel[l] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "MOTOR_" + (l + 1).ToString() + ":VSR", ReturnType.Double, x);
            this.motorFuelMove[l] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "MOTOR_" + (l + 1).ToString() + ":VSR_UNCONS", ReturnType.Double, x);
            this.motorFuelPark[l] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "MOTOR_" + (l + 1).ToString() + ":VSR_CONS", ReturnType.Double, x);
        }
        for (n = 0; n < 8; n++)
        {
            // n = 0 builds ROUTE_ACCOUNT:VAL_1_COUNTER. The seven aliases per interval differ only
            // in their suffix.
            this.intervalCounters[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_COUNTER", ReturnType.Int32, x);
            this.intervalDistances[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_DISTANCE", ReturnType.Double, x);
            this.intervalDurations[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_DURATION", ReturnType.TimeSpan, x);
            this.intervalStartTimes[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_S_TIME", ReturnType.DateTime, x);
            this.intervalStartDistances[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_S_DISTANCE", ReturnType.Double, x);
            this.intervalEndTimes[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_E_TIME", ReturnType.DateTime, x);
            this.intervalEndDistances[n] = DevPrmReadingInfo.getTripDevPrmReadingInfoByAlias(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_E_DISTANCE", ReturnType.Double, x);
        }
    }
    /// <summary>
    /// Writes one row into lf. s picks which object-status set fills the S_/E_ name, id, address
    /// and type columns. Trip values come from index J, start-point values from I1 and end-point
    /// values from I2. Columns whose parameter was not found are left as lf already holds them.
    /// </summary>
    public void Fill(IZennoDor zennoDor, IDisposable req, AGListFields lf, int J, int ST, int I1, int I2, int CH, Image img, Select s = Select.Move)
    {
        // Resolved once per call. It throws if the container cannot supply the formatter, so it is
        // never null below.
        IDataViewerFormatters iDataViewerFormatters = GetFormatters();
        DevPrmReadingInfo qh = null;
        DevPrmReadingInfo startId = null;
        DevPrmReadingInfo endId = null;
        DevPrmReadingInfo startAddress = null;
        DevPrmReadingInfo endAddress = null;
        DevPrmReadingInfo startType = null;
        DevPrmReadingInfo endType = null;
        // Park and Idle set only qh, leaving the id, address and type locals null. For those
        // selections the matching columns are not written.
        if (s == Select.Move)
        {
            qh = this.moveObject;
            startId = this.moveStartId;
            endId = this.moveEndId;
            startAddress = this.moveStartAddress;
            endAddress = this.moveEndAddress;
            startType = this.moveStartType;
            endType = this.moveEndType;
        }
        else if (s == Select.Back)
        {
            qh = this.backObject;
            startId = this.backStartId;
            endId = this.backEndId;
            startAddress = this.backStartAddress;
            endAddress = this.backEndAddress;
            startType = this.backStartType;
            endType = this.backEndType;
        }
        else if (s == Select.Park)
        {
            qh = this.parkObject;
        }
        else if (s == Select.Idle)
        {
            qh = this.idleObject;
        }
        // Start-point status name: qh's status at I1 is mapped to a description from one of two
        // status lists.
        if (qh != null)
        {
            DevSwitchPrmStatusInfo[] array = null;
            // A status of 0 means no status at this point, and no lookup is made.
            int num = qh.status_arr[I1];
            if (num != 0)
            {
                // The status list depends on where the parameter's statuses are defined. The seven
                // program/DLL/CDataGroup kinds use the valArrays entry keyed by the parameter
                // name. ParametersCollection uses gfArray. Any other kind leaves array null, so no
                // name is written.
                switch (qh.parameter.onStatusesDefined)
                {
                    case StatusesDefinedType.Program:
                    case StatusesDefinedType.ProgramAndDll:
                    case StatusesDefinedType.ProgramMemoryAndFlash:
                    case StatusesDefinedType.CDataGroup:
                    case StatusesDefinedType.ProgramAndCDataGroup:
                    case StatusesDefinedType.Dll:
                    case StatusesDefinedType.DllAndCDataGroup:
                        if (this.data.valArrays != null)
                        {
                            this.data.valArrays.TryGetValue(qh.parameter.name, out array);
                        }
                        break;
                    case StatusesDefinedType.ParametersCollection:
                        array = this.data.computeInfo.initInfo.gfArray;
                        break;
                }
                // Statuses are 1-based: num 3 reads array[2]. A num above array.Length leaves
                // S_NAME unset.
                if (array != null && num <= array.Length)
                {
                    lf.S_NAME = array[num - 1].description;
                }
            }
        }
        // The alias-based address is tried first. Its cast requires a string value.
        if (startAddress != null)
        {
            lf.S_ADDRESS = (string)startAddress.arrOperator.get(J);
        }
        // Geocoding runs only when S_ADDRESS is still null or whitespace. That includes a value lf
        // already held before this call, or one just set from startAddress.
        if (this.startLocation != null && string.IsNullOrWhiteSpace(lf.S_ADDRESS))
        {
            // Passes the location read at J together with gfArray, the display priority, the
            // parameter's format, the distance flag and the caller's req object.
            lf.S_ADDRESS = zennoDor.GetAddressFromLocation((Location)this.startLocation.arrOperator.get(J), this.data.computeInfo.initInfo.gfArray, this.data.computeInfo.addrDisplayPriority, this.startLocation.parameter.format, this.data.computeInfo.addDistanceToAddress, req);
        }
        if (startId != null)
        {
            lf.S_ID = (string)startId.arrOperator.get(J);
        }
        if (startType != null)
        {
            lf.S_TYPE = (int)startType.arrOperator.get(J);
        }
        // CH is written as its decimal string on every call.
        lf.S_CHANNEL = CH.ToString();
        if (this.coords != null)
        {
            // The "0.########" format keeps up to eight decimals and drops trailing zeros: 37.5
            // gives "37.5" and 37.123456789 gives "37.12345679".
            lf.S_LONGITUDE = iDataViewerFormatters.ToCustomString(this.coords[I1].longitude, "0.########");
            lf.S_LATITUDE = iDataViewerFormatters.ToCustomString(this.coords[I1].latitude, "0.########");
            lf.S_ALTITUDE = this.coords[I1].altitude;
        }
        // Always written. times[I1] is shifted from UTC into timeZone before formatting.
        lf.S_REAL_TIME = iDataViewerFormatters.ToCustomString(TimeZoneInfo.ConvertTimeFromUtc(this.times[I1], this.timeZone), "yyyy-MM-dd HH:mm:ss");
        // Keeps DateTime.MinValue when there is no start registration parameter. It is the
        // subtrahend of REG_CONT below.
        DateTime dot = DateTime.MinValue;
        if (this.startRegTime != null)
        {
            // The assignment inside the call stores the unboxed value in dot while formatting it.
            lf.S_REG_TIME = iDataViewerFormatters.ToCustomString(dot = (DateTime)this.startRegTime.arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.startMoveTime != null)
        {
            lf.S_MOVE_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.startMoveTime.arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.startParkTime != null)
        {
            lf.S_PARK_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.startParkTime.arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        // End-point status name: the same source selection and 1-based rule as the start block,
        // but at I2 and into E_NAME.
        if (qh != null)
        {
            DevSwitchPrmStatusInfo[] array = null;
            int num = qh.status_arr[I2];
            if (num != 0)
            {
                switch (qh.parameter.onStatusesDefined)
                {
                    case StatusesDefinedType.Program:
                    case StatusesDefinedType.ProgramAndDll:
                    case StatusesDefinedType.ProgramMemoryAndFlash:
                    case StatusesDefinedType.CDataGroup:
                    case StatusesDefinedType.ProgramAndCDataGroup:
                    case StatusesDefinedType.Dll:
                    case StatusesDefinedType.DllAndCDataGroup:
                        if (this.data.valArrays != null)
                        {
                            this.data.valArrays.TryGetValue(qh.parameter.name, out array);
                        }
                        break;
                    case StatusesDefinedType.ParametersCollection:
                        array = this.data.computeInfo.initInfo.gfArray;
                        break;
                }
                if (array != null && num <= array.Length)
                {
                    lf.E_NAME = array[num - 1].description;
                }
            }
        }
        // End address, with the same alias-first, geocode-if-blank order as the start address.
        if (endAddress != null)
        {
            lf.E_ADDRESS = (string)endAddress.arrOperator.get(J);
        }
        if (this.endLocation != null && string.IsNullOrWhiteSpace(lf.E_ADDRESS))
        {
            lf.E_ADDRESS = zennoDor.GetAddressFromLocation((Location)this.endLocation.arrOperator.get(J), this.data.computeInfo.initInfo.gfArray, this.data.computeInfo.addrDisplayPriority, this.endLocation.parameter.format, this.data.computeInfo.addDistanceToAddress, req);
        }
        if (endId != null)
        {
            lf.E_ID = (string)endId.arrOperator.get(J);
        }
        if (endType != null)
        {
            lf.E_TYPE = (int)endType.arrOperator.get(J);
        }
        // End coordinates at I2, skipped when coords is null, with the same eight-decimal format.
        if (this.coords != null)
        {
            lf.E_LONGITUDE = iDataViewerFormatters.ToCustomString(this.coords[I2].longitude, "0.########");
            lf.E_LATITUDE = iDataViewerFormatters.ToCustomString(this.coords[I2].latitude, "0.########");
            lf.E_ALTITUDE = this.coords[I2].altitude;
        }
        AGListFields aGListFields = lf;
        // The end time is converted from UTC like the start time. It is formatted with
        // DateTime.ToString rather than the formatter.
        DateTime dateTime = TimeZoneInfo.ConvertTimeFromUtc(this.times[I2], this.timeZone);

        aGListFields.E_REAL_TIME = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        // Keeps DateTime.MinValue when there is no end registration parameter. It is the minuend
        // of REG_CONT.
        DateTime mit = DateTime.MinValue;
        if (this.endRegTime != null)
        {
            lf.E_REG_TIME = iDataViewerFormatters.ToCustomString(mit = (DateTime)this.endRegTime.arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.endMoveTime != null)
        {
            lf.E_MOVE_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.endMoveTime.arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.endParkTime != null)
        {
            lf.E_PARK_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.endParkTime.arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        lf.ROW_IMAGE = img;
        if (this.distance != null)
        {
            lf.DISTANCE = (double)this.distance.arrOperator.get(J);
        }
        if (this.cmDistance != null)
        {
            lf.CM_DISTANCE = (double)this.cmDistance.arrOperator.get(J);
        }
        // Derived from the altitudes now in lf, for example 135.5 - 120.0 gives 15.5. When coords
        // is null, it uses whatever altitudes lf already held. A found deltaAltitude parameter
        // overwrites this further down.
        lf.DELTA_ALT = lf.E_ALTITUDE - lf.S_ALTITUDE;
        if (this.realDuration != null)
        {
            lf.REAL_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.realDuration.arrOperator.get(J), null);
        }
        // Written on every call. With dot 08:00:00 and mit 10:30:00, the span is 02:30:00. When
        // neither registration parameter exists, both stay MinValue and the span is zero.
        lf.REG_CONT = iDataViewerFormatters.ToCustomString(mit - dot, null);
        if (this.moveDuration != null)
        {
            lf.MOVE_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.moveDuration.arrOperator.get(J), null);
        }
        if (this.parkDuration != null)
        {
            lf.PARK_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.parkDuration.arrOperator.get(J), null);
        }
        if (this.parkCounter != null)
        {
            lf.PARK_CNTR = (int)this.parkCounter.arrOperator.get(J);
        }
        if (this.maxSpeed != null)
        {
            lf.MAX_SPEED = (double)this.maxSpeed.arrOperator.get(J);
        }
        if (this.averageSpeed != null)
        {
            lf.AVER_SPEED = (double)this.averageSpeed.arrOperator.get(J);
        }
        if (this.osCounter != null)
        {
            lf.OS_COUNTER = (int)this.osCounter.arrOperator.get(J);
        }
        if (this.osSwitch != null)
        {
            // The difference of cumulative values between the end and start points, divided by
            // 1000: 15200 at I2 and 12700 at I1 give 2.5.
            lf.OS_DISTANCE = (this.osSwitch.distance_arr[I2] - this.osSwitch.distance_arr[I1]) / 1000.0;
            // The duration difference over the same two points, formatted by the formatter with a
            // null format.
            lf.OS_CONT = iDataViewerFormatters.ToCustomString(this.osSwitch.duration_arr[I2] - this.osSwitch.duration_arr[I1], null);
        }
        if (this.route != null)
        {
            // Reads the status at J, not at I1 or I2. 0, a negative value or one beyond
            // gfArray.Length leaves ROUTE_NAME unset. A value of 1 reads gfArray[0].
            int routeIndex = this.route.status_arr[J];
            if (0 < routeIndex && routeIndex <= this.data.computeInfo.initInfo.gfArray.Length)
            {
                lf.ROUTE_NAME = this.data.computeInfo.initInfo.gfArray[routeIndex - 1].description;
            }
        }
        if (this.totalSquare != null)
        {
            lf.TOTL_SQUARE = (double)this.totalSquare.arrOperator.get(J);
        }
        if (this.completedSquare != null)
        {
            lf.CMPL_SQUARE = (double)this.completedSquare.arrOperator.get(J);
        }
        if (this.overSquare != null)
        {
            lf.OVER_SQUARE = (double)this.overSquare.arrOperator.get(J);
        }
        if (this.uncompletedSquare != null)
        {
            lf.UNCM_SQUARE = (double)this.uncompletedSquare.arrOperator.get(J);
        }
        if (this.maxOver != null)
        {
            lf.MAX_OVER = (int)this.maxOver.arrOperator.get(J);
        }
        if (this.implement != null)
        {
            // The implement's status list is looked up by parameter name in valArrays. Without
            // that entry, no implement column is written.
            DevSwitchPrmStatusInfo[] array2 = null;
            if (this.data.valArrays != null)
            {
                this.data.valArrays.TryGetValue(this.implement.parameter.name, out array2);
            }
            if (array2 != null)
            {
                int num = this.implement.status_arr[J];
                // The same 1-based bounds rule as the route: num must lie in 1..array2.Length.
                if (0 < num && num <= array2.Length)
                {
                    string text;
                    // The chained assignment writes one description into both PLAN_DELTA and
                    // IMPL_NAMES. The identifier of the same entry goes to IMPL_PELRIMEX.
                    lf.PLAN_DELTA = (lf.IMPL_NAMES = (text = array2[num - 1].description));
                    lf.IMPL_PELRIMEX = array2[num - 1].identifier;
                }
            }
        }
        // Runs after the coordinate-based DELTA_ALT, so a found parameter value replaces that
        // difference.
        if (this.deltaAltitude != null)
        {
            lf.DELTA_ALT = (double)this.deltaAltitude.arrOperator.get(J);
        }
        if (this.driver != null)
        {
            DevSwitchPrmStatusInfo[] array3 = null;
            if (this.data.valArrays != null)
            {
                this.data.valArrays.TryGetValue(this.driver.parameter.name, out array3);
            }
            if (array3 != null)
            {
                // The driver is taken at the start point I1, so a change of driver later in the
                // row is not reflected.
                int num = this.driver.status_arr[I1];
                if (0 < num && num <= array3.Length)
                {
                    lf.DRIVER_NAME = array3[num - 1].description;
                    lf.DRIVER_ID = array3[num - 1].identifier;
                }
            }
        }
        // Counter slots 0..7 map to COUNTER1..COUNTER8. Each value is read at J and unboxed as
        // int.
        if (this.counters[0] != null)
        {
            lf.COUNTER1 = (int)this.counters[0].arrOperator.get(J);
        }
        if (this.counters[1] != null)
        {
            lf.COUNTER2 = (int)this.counters[1].arrOperator.get(J);
        }
        if (this.counters[2] != null)
        {
            lf.COUNTER3 = (int)this.counters[2].arrOperator.get(J);
        }
        if (this.counters[3] != null)
        {
            lf.COUNTER4 = (int)this.counters[3].arrOperator.get(J);
        }
        if (this.counters[4] != null)
        {
            lf.COUNTER5 = (int)this.counters[4].arrOperator.get(J);
        }
        if (this.counters[5] != null)
        {
            lf.COUNTER6 = (int)this.counters[5].arrOperator.get(J);
        }
        if (this.counters[6] != null)
        {
            lf.COUNTER7 = (int)this.counters[6].arrOperator.get(J);
        }
        if (this.counters[7] != null)
        {
            lf.COUNTER8 = (int)this.counters[7].arrOperator.get(J);
        }
        // Tank 1: the level is sampled at the start point I1 and the end point I2 separately.
        if (this.tankLevels[0] != null)
        {
            lf.T1_S_LEVEL = (double)this.tankLevels[0].arrOperator.get(I1);
            lf.T1_E_LEVEL = (double)this.tankLevels[0].arrOperator.get(I2);
        }
        if (this.tankUpCounts[0] != null)
        {
            // The up count is trip-level and read at J, unlike the point-level volumes.
            lf.T1_UP_CNTR = (int)this.tankUpCounts[0].arrOperator.get(J);
        }
        if (this.tankUpVolumes[0] != null)
        {
            // Volume gain over the row: a value of 340.0 at I2 and 310.0 at I1 gives 30.0. Each
            // get result is unboxed as double before subtracting.
            lf.T1_UP_VOL = (double)this.tankUpVolumes[0].arrOperator.get(I2) - (double)this.tankUpVolumes[0].arrOperator.get(I1);
        }
        if (this.tankDownCounts[0] != null)
        {
            lf.T1_DN_CNTR = (int)this.tankDownCounts[0].arrOperator.get(J);
        }
        if (this.tankDownVolumes[0] != null)
        {
            // The down volume is derived the same way, as end minus start.
            lf.T1_DN_VOL = (double)this.tankDownVolumes[0].arrOperator.get(I2) - (double)this.tankDownVolumes[0].arrOperator.get(I1);
        }
        // Tank 2 follows tank 1's pattern: levels at I1 and I2, counts at J, volumes as I2 minus
        // I1.
        if (this.tankLevels[1] != null)
        {
            lf.T2_S_LEVEL = (double)this.tankLevels[1].arrOperator.get(I1);
            lf.T2_E_LEVEL = (double)this.tankLevels[1].arrOperator.get(I2);
        }
        if (this.tankUpCounts[1] != null)
        {
            lf.T2_UP_CNTR = (int)this.tankUpCounts[1].arrOperator.get(J);
        }
        if (this.tankUpVolumes[1] != null)
        {
            lf.T2_UP_VOL = (double)this.tankUpVolumes[1].arrOperator.get(I2) - (double)this.tankUpVolumes[1].arrOperator.get(I1);
        }
        if (this.tankDownCounts[1] != null)
        {
            lf.T2_DN_CNTR = (int)this.tankDownCounts[1].arrOperator.get(J);
        }
        if (this.tankDownVolumes[1] != null)
        {
            lf.T2_DN_VOL = (double)this.tankDownVolumes[1].arrOperator.get(I2) - (double)this.tankDownVolumes[1].arrOperator.get(I1);
        }
        // Tank 3, with the same pattern as tank 1.
        if (this.tankLevels[2] != null)
        {
            lf.T3_S_LEVEL = (double)this.tankLevels[2].arrOperator.get(I1);
            lf.T3_E_LEVEL = (double)this.tankLevels[2].arrOperator.get(I2);
        }
        if (this.tankUpCounts[2] != null)
        {
            lf.T3_UP_CNTR = (int)this.tankUpCounts[2].arrOperator.get(J);
        }
        if (this.tankUpVolumes[2] != null)
        {
            lf.T3_UP_VOL = (double)this.tankUpVolumes[2].arrOperator.get(I2) - (double)this.tankUpVolumes[2].arrOperator.get(I1);
        }
        if (this.tankDownCounts[2] != null)
        {
            lf.T3_DN_CNTR = (int)this.tankDownCounts[2].arrOperator.get(J);
        }
        if (this.tankDownVolumes[2] != null)
        {
            lf.T3_DN_VOL = (double)this.tankDownVolumes[2].arrOperator.get(I2) - (double)this.tankDownVolumes[2].arrOperator.get(I1);
        }
        // Tank 4, with the same pattern as tank 1.
        if (this.tankLevels[3] != null)
        {
            lf.T4_S_LEVEL = (double)this.tankLevels[3].arrOperator.get(I1);
            lf.T4_E_LEVEL = (double)this.tankLevels[3].arrOperator.get(I2);
        }
        if (this.tankUpCounts[3] != null)
        {
            lf.T4_UP_CNTR = (int)this.tankUpCounts[3].arrOperator.get(J);
        }
        if (this.tankUpVolumes[3] != null)
        {
            lf.T4_UP_VOL = (double)this.tankUpVolumes[3].arrOperator.get(I2) - (double)this.tankUpVolumes[3].arrOperator.get(I1);
        }
        if (this.tankDownCounts[3] != null)
        {
            lf.T4_DN_CNTR = (int)this.tankDownCounts[3].arrOperator.get(J);
        }
        if (this.tankDownVolumes[3] != null)
        {
            lf.T4_DN_VOL = (double)this.tankDownVolumes[3].arrOperator.get(I2) - (double)this.tankDownVolumes[3].arrOperator.get(I1);
        }
        // Motor 1: each duration read at J is turned into fractional hours, so 01:30:00 gives 1.5
        // and 2 days 03:00:00 gives 51.0.
        if (this.motorHours[0] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[0].arrOperator.get(J);
            lf.M1_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[0] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[0].arrOperator.get(J);
            lf.M1_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[0] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[0].arrOperator.get(J);
            lf.M1_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[0] != null)
        {
            // Fuel values are copied as read. Unlike the tank volumes, they are not differenced
            // between points.
            lf.M1_FUEL = (double)this.motorFuel[0].arrOperator.get(J);
        }
        if (this.motorFuelMove[0] != null)
        {
            lf.M1_FUEL_MOV = (double)this.motorFuelMove[0].arrOperator.get(J);
        }
        if (this.motorFuelPark[0] != null)
        {
            lf.M1_FUEL_PRK = (double)this.motorFuelPark[0].arrOperator.get(J);
        }
        // Motor 2 follows motor 1's pattern: three durations as TotalHours and three fuel values,
        // all at J.
        if (this.motorHours[1] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[1].arrOperator.get(J);
            lf.M2_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[1] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[1].arrOperator.get(J);
            lf.M2_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[1] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[1].arrOperator.get(J);
            lf.M2_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[1] != null)
        {
            lf.M2_FUEL = (double)this.motorFuel[1].arrOperator.get(J);
        }
        if (this.motorFuelMove[1] != null)
        {
            lf.M2_FUEL_MOV = (double)this.motorFuelMove[1].arrOperator.get(J);
        }
        if (this.motorFuelPark[1] != null)
        {
            lf.M2_FUEL_PRK = (double)this.motorFuelPark[1].arrOperator.get(J);
        }
        // Motor 3, with the same pattern as motor 1.
        if (this.motorHours[2] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[2].arrOperator.get(J);
            lf.M3_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[2] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[2].arrOperator.get(J);
            lf.M3_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[2] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[2].arrOperator.get(J);
            lf.M3_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[2] != null)
        {
            lf.M3_FUEL = (double)this.motorFuel[2].arrOperator.get(J);
        }
        if (this.motorFuelMove[2] != null)
        {
            lf.M3_FUEL_MOV = (double)this.motorFuelMove[2].arrOperator.get(J);
        }
        if (this.motorFuelPark[2] != null)
        {
            lf.M3_FUEL_PRK = (double)this.motorFuelPark[2].arrOperator.get(J);
        }
        // Motor 4, with the same pattern as motor 1.
        if (this.motorHours[3] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[3].arrOperator.get(J);
            lf.M4_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[3] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[3].arrOperator.get(J);
            lf.M4_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[3] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[3].arrOperator.get(J);
            lf.M4_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[3] != null)
        {
            lf.M4_FUEL = (double)this.motorFuel[3].arrOperator.get(J);
        }
        if (this.motorFuelMove[3] != null)
        {
            lf.M4_FUEL_MOV = (double)this.motorFuelMove[3].arrOperator.get(J);
        }
        if (this.motorFuelPark[3] != null)
        {
            lf.M4_FUEL_PRK = (double)this.motorFuelPark[3].arrOperator.get(J);
        }
        // Interval 1: every value is read at J. Spans go through the formatter with a null format.
        // Times are formatted as stored, without the timeZone conversion applied to the real-time
        // columns.
        if (this.intervalCounters[0] != null)
        {
            lf.I1_COUNTER = (int)this.intervalCounters[0].arrOperator.get(J);
        }
        if (this.intervalDistances[0] != null)
        {
            lf.I1_DISTANCE = (double)this.intervalDistances[0].arrOperator.get(J);
        }
        if (this.intervalDurations[0] != null)
        {
            lf.I1_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[0].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[0] != null)
        {
            lf.I1_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[0].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[0] != null)
        {
            lf.I1_S_DIST = (double)this.intervalStartDistances[0].arrOperator.get(J);
        }
        if (this.intervalEndTimes[0] != null)
        {
            lf.I1_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[0].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[0] != null)
        {
            lf.I1_E_DIST = (double)this.intervalEndDistances[0].arrOperator.get(J);
        }
        // Interval 2, with the same seven columns and rules as interval 1.
        if (this.intervalCounters[1] != null)
        {
            lf.I2_COUNTER = (int)this.intervalCounters[1].arrOperator.get(J);
        }
        if (this.intervalDistances[1] != null)
        {
            lf.I2_DISTANCE = (double)this.intervalDistances[1].arrOperator.get(J);
        }
        if (this.intervalDurations[1] != null)
        {
            lf.I2_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[1].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[1] != null)
        {
            lf.I2_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[1].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[1] != null)
        {
            lf.I2_S_DIST = (double)this.intervalStartDistances[1].arrOperator.get(J);
        }
        if (this.intervalEndTimes[1] != null)
        {
            lf.I2_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[1].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[1] != null)
        {
            lf.I2_E_DIST = (double)this.intervalEndDistances[1].arrOperator.get(J);
        }
        // Interval 3, with the same pattern as interval 1.
        if (this.intervalCounters[2] != null)
        {
            lf.I3_COUNTER = (int)this.intervalCounters[2].arrOperator.get(J);
        }
        if (this.intervalDistances[2] != null)
        {
            lf.I3_DISTANCE = (double)this.intervalDistances[2].arrOperator.get(J);
        }
        if (this.intervalDurations[2] != null)
        {
            lf.I3_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[2].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[2] != null)
        {
            lf.I3_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[2].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[2] != null)
        {
            lf.I3_S_DIST = (double)this.intervalStartDistances[2].arrOperator.get(J);
        }
        if (this.intervalEndTimes[2] != null)
        {
            lf.I3_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[2].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[2] != null)
        {
            lf.I3_E_DIST = (double)this.intervalEndDistances[2].arrOperator.get(J);
        }
        // Interval 4, with the same pattern as interval 1.
        if (this.intervalCounters[3] != null)
        {
            lf.I4_COUNTER = (int)this.intervalCounters[3].arrOperator.get(J);
        }
        if (this.intervalDistances[3] != null)
        {
            lf.I4_DISTANCE = (double)this.intervalDistances[3].arrOperator.get(J);
        }
        if (this.intervalDurations[3] != null)
        {
            lf.I4_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[3].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[3] != null)
        {
            lf.I4_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[3].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[3] != null)
        {
            lf.I4_S_DIST = (double)this.intervalStartDistances[3].arrOperator.get(J);
        }
        if (this.intervalEndTimes[3] != null)
        {
            lf.I4_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[3].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[3] != null)
        {
            lf.I4_E_DIST = (double)this.intervalEndDistances[3].arrOperator.get(J);
        }
        // Interval 5, with the same pattern as interval 1.
        if (this.intervalCounters[4] != null)
        {
            lf.I5_COUNTER = (int)this.intervalCounters[4].arrOperator.get(J);
        }
        if (this.intervalDistances[4] != null)
        {
            lf.I5_DISTANCE = (double)this.intervalDistances[4].arrOperator.get(J);
        }
        if (this.intervalDurations[4] != null)
        {
            lf.I5_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[4].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[4] != null)
        {
            lf.I5_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[4].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[4] != null)
        {
            lf.I5_S_DIST = (double)this.intervalStartDistances[4].arrOperator.get(J);
        }
        if (this.intervalEndTimes[4] != null)
        {
            lf.I5_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[4].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[4] != null)
        {
            lf.I5_E_DIST = (double)this.intervalEndDistances[4].arrOperator.get(J);
        }
        // Interval 6, with the same pattern as interval 1.
        if (this.intervalCounters[5] != null)
        {
            lf.I6_COUNTER = (int)this.intervalCounters[5].arrOperator.get(J);
        }
        if (this.intervalDistances[5] != null)
        {
            lf.I6_DISTANCE = (double)this.intervalDistances[5].arrOperator.get(J);
        }
        if (this.intervalDurations[5] != null)
        {
            lf.I6_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[5].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[5] != null)
        {
            lf.I6_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[5].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[5] != null)
        {
            lf.I6_S_DIST = (double)this.intervalStartDistances[5].arrOperator.get(J);
        }
        if (this.intervalEndTimes[5] != null)
        {
            lf.I6_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[5].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[5] != null)
        {
            lf.I6_E_DIST = (double)this.intervalEndDistances[5].arrOperator.get(J);
        }
        // Interval 7, with the same pattern as interval 1.
        if (this.intervalCounters[6] != null)
        {
            lf.I7_COUNTER = (int)this.intervalCounters[6].arrOperator.get(J);
        }
        if (this.intervalDistances[6] != null)
        {
            lf.I7_DISTANCE = (double)this.intervalDistances[6].arrOperator.get(J);
        }
        if (this.intervalDurations[6] != null)
        {
            lf.I7_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[6].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[6] != null)
        {
            lf.I7_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[6].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[6] != null)
        {
            lf.I7_S_DIST = (double)this.intervalStartDistances[6].arrOperator.get(J);
        }
        if (this.intervalEndTimes[6] != null)
        {
            lf.I7_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[6].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[6] != null)
        {
            lf.I7_E_DIST = (double)this.intervalEndDistances[6].arrOperator.get(J);
        }
        // Interval 8, the last slot, with the same pattern as interval 1.
        if (this.intervalCounters[7] != null)
        {
            lf.I8_COUNTER = (int)this.intervalCounters[7].arrOperator.get(J);
        }
        if (this.intervalDistances[7] != null)
        {
            lf.I8_DISTANCE = (double)this.intervalDistances[7].arrOperator.get(J);
        }
        if (this.intervalDurations[7] != null)
        {
            lf.I8_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[7].arrOperator.get(J), null);
        }
        if (this.intervalStartTimes[7] != null)
        {
            lf.I8_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[7].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[7] != null)
        {
            lf.I8_S_DIST = (double)this.intervalStartDistances[7].arrOperator.get(J);
        }
        if (this.intervalEndTimes[7] != null)
        {
            lf.I8_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[7].arrOperator.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[7] != null)
        {
            lf.I8_E_DIST = (double)this.intervalEndDistances[7].arrOperator.get(J);
        }
    }
    /// <summary>
    /// Resolves the formatter from the global DryIoc container bound to its current scope.
    /// IfUnresolved.Throw makes a missing registration raise an exception instead of returning
    /// null, so Fill fails before writing any column.
    /// </summary>
    private IDataViewerFormatters GetFormatters()
    {
        return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>(IfUnresolved.Throw);
    }
}
