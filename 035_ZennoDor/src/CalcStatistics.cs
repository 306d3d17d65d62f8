using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DryIoc;
using System;
using System.Drawing;

internal class CalcStatistics
{
    private DataArrays data;
    private TimeZoneInfo timeZone;
    private DateTime[] times;
    private Coordinates[] coords;
    private qh startLocation;
    private qh endLocation;
    private qh startRegTime;
    private qh endRegTime;
    private qh startParkTime;
    private qh endParkTime;
    private qh startMoveTime;
    private qh endMoveTime;
    private qh parkObject;
    private qh idleObject;
    private qh moveObject;
    private qh moveStartId;
    private qh moveEndId;
    private qh moveStartAddress;
    private qh moveEndAddress;
    private qh moveStartType;
    private qh moveEndType;
    private qh backObject;
    private qh backStartId;
    private qh backEndId;
    private qh backStartAddress;
    private qh backEndAddress;
    private qh backStartType;
    private qh backEndType;
    private qh distance;
    private qh cmDistance;
    private qh realDuration;
    private qh moveDuration;
    private qh parkDuration;
    private qh parkCounter;
    private qh maxSpeed;
    private qh averageSpeed;
    private qh osSwitch;
    private qh osCounter;
    private qh route;
    private qh totalSquare;
    private qh completedSquare;
    private qh overSquare;
    private qh uncompletedSquare;
    private qh maxOver;
    private qh implement;
    private qh deltaAltitude;
    private qh driver;
    private qh[] counters = new qh[8];
    private qh[] tankLevels = new qh[4];
    private qh[] tankUpCounts = new qh[4];
    private qh[] tankUpVolumes = new qh[4];
    private qh[] tankDownCounts = new qh[4];
    private qh[] tankDownVolumes = new qh[4];
    private qh[] motorHours = new qh[4];
    private qh[] motorMoveHours = new qh[4];
    private qh[] motorParkHours = new qh[4];
    private qh[] motorFuel = new qh[4];
    private qh[] motorFuelMove = new qh[4];
    private qh[] motorFuelPark = new qh[4];
    private qh[] intervalCounters = new qh[8];
    private qh[] intervalDistances = new qh[8];
    private qh[] intervalDurations = new qh[8];
    private qh[] intervalStartTimes = new qh[8];
    private qh[] intervalStartDistances = new qh[8];
    private qh[] intervalEndTimes = new qh[8];
    private qh[] intervalEndDistances = new qh[8];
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
        DevPrmInfoExpData prmsInfo = (DevPrmInfoExpData)inf.computeInfo.prmsInfo;
        int x = DeviceDataHandler.dxg(prmsInfo.tabularCrdIndParameters, ParametersAddFilter.UsingInTrip) + DeviceDataHandler.dxg(prmsInfo.tabularCrdDepParameters, ParametersAddFilter.UsingInTrip) + DeviceDataHandler.dxg(prmsInfo.tabularTskDepParameters, ParametersAddFilter.UsingInTrip);
        this.startLocation = qh.fmp(inf, param, "COGISTICS:S_ADDRESS", ReturnType.Location, x);
        this.endLocation = qh.fmp(inf, param, "COGISTICS:E_ADDRESS", ReturnType.Location, x);
        this.startRegTime = qh.fmp(inf, param, "COGISTICS:S_REG_TIME", ReturnType.DateTime, x);
        this.endRegTime = qh.fmp(inf, param, "COGISTICS:E_REG_TIME", ReturnType.DateTime, x);
        this.startParkTime = qh.fmp(inf, param, "COGISTICS:S_PARK_TIME", ReturnType.DateTime, x);
        this.endParkTime = qh.fmp(inf, param, "COGISTICS:E_PARK_TIME", ReturnType.DateTime, x);
        this.startMoveTime = qh.fmp(inf, param, "COGISTICS:S_MOVE_TIME", ReturnType.DateTime, x);
        this.endMoveTime = qh.fmp(inf, param, "COGISTICS:E_MOVE_TIME", ReturnType.DateTime, x);
        this.parkObject = qh.fmp(inf, "COGISTICS:PARK_ID", ReturnType.String);
        if (this.parkObject != null && (this.parkObject.fmh.type != DeviceParameterType.Switch || !this.parkObject.fmh.hasDynamicStatuses))
        {
            this.parkObject = null;
        }
        this.idleObject = qh.fmp(inf, "COGISTICS:IDLE_ID", ReturnType.String);
        if (this.idleObject != null && (this.idleObject.fmh.type != DeviceParameterType.Switch || !this.idleObject.fmh.hasDynamicStatuses))
        {
            this.idleObject = null;
        }
        this.moveObject = qh.fmq(inf, "START_OBJ:ID", ReturnType.UInt64) ?? qh.fmq(inf, "START_OBJ:ID", ReturnType.UInt32);
        if (this.moveObject != null && (this.moveObject.fmh.type != DeviceParameterType.Switch || !this.moveObject.fmh.hasDynamicStatuses))
        {
            this.moveObject = null;
        }
        this.moveStartId = qh.fmq(inf, param, "START_OBJ:S_ID", ReturnType.String, x);
        this.moveEndId = qh.fmq(inf, param, "START_OBJ:E_ID", ReturnType.String, x);
        this.moveStartAddress = qh.fmq(inf, param, "START_OBJ:S_ADDRESS", ReturnType.String, x);
        this.moveEndAddress = qh.fmq(inf, param, "START_OBJ:E_ADDRESS", ReturnType.String, x);
        this.moveStartType = qh.fmq(inf, param, "START_OBJ:S_TYPE", ReturnType.Int32, x);
        this.moveEndType = qh.fmq(inf, param, "START_OBJ:E_TYPE", ReturnType.Int32, x);
        this.backObject = qh.fmq(inf, "END_OBJ:ID", ReturnType.UInt64) ?? qh.fmq(inf, "END_OBJ:ID", ReturnType.UInt32);
        if (this.backObject != null && (this.backObject.fmh.type != DeviceParameterType.Switch || !this.backObject.fmh.hasDynamicStatuses))
        {
            this.backObject = null;
        }
        this.backStartId = qh.fmq(inf, param, "END_OBJ:S_ID", ReturnType.String, x);
        this.backEndId = qh.fmq(inf, param, "END_OBJ:E_ID", ReturnType.String, x);
        this.backStartAddress = qh.fmq(inf, param, "END_OBJ:S_ADDRESS", ReturnType.String, x);
        this.backEndAddress = qh.fmq(inf, param, "END_OBJ:E_ADDRESS", ReturnType.String, x);
        this.backStartType = qh.fmq(inf, param, "END_OBJ:S_TYPE", ReturnType.Int32, x);
        this.backEndType = qh.fmq(inf, param, "END_OBJ:E_TYPE", ReturnType.Int32, x);
        this.distance = qh.fmp(inf, param, "COGISTICS:DISTANCE", ReturnType.Double, x);
        this.cmDistance = qh.fmq(inf, param, "COGISTICS:CM_DISTANCE", ReturnType.Double, x);
        this.realDuration = qh.fmp(inf, param, "COGISTICS:REAL_TIME", ReturnType.TimeSpan, x);
        this.moveDuration = qh.fmp(inf, param, "COGISTICS:MOVE_DURATION", ReturnType.TimeSpan, x);
        this.parkDuration = qh.fmp(inf, param, "COGISTICS:PARK_DURATION", ReturnType.TimeSpan, x);
        this.parkCounter = qh.fmp(inf, param, "COGISTICS:PARK_COUNTER", ReturnType.Int32, x);
        this.maxSpeed = qh.fmp(inf, param, "COGISTICS:MAX_SPEED", ReturnType.Double, x);
        this.averageSpeed = qh.fmp(inf, param, "COGISTICS:AVER_SPEED", ReturnType.Double, x);
        this.osSwitch = qh.fmp(inf, "OS_TIME", ReturnType.Boolean);
        if (this.osSwitch != null && this.osSwitch.fmh.type != DeviceParameterType.Switch)
        {
            this.osSwitch = null;
        }
        this.osCounter = qh.fmp(inf, param, "OS_TOTAL_COUNTER", ReturnType.Int32, x);
        this.route = qh.fmp(inf, param, "ROUTE_ID", ReturnType.UInt32, x);
        this.totalSquare = qh.fmp(inf, param, "TOTAL_SQUARE", ReturnType.Double, x);
        this.completedSquare = qh.fmp(inf, param, "CMPL_SQUARE", ReturnType.Double, x);
        this.overSquare = qh.fmp(inf, param, "OVER_SQUARE", ReturnType.Double, x);
        this.uncompletedSquare = qh.fmp(inf, param, "UNCM_SQUARE", ReturnType.Double, x);
        this.maxOver = qh.fmp(inf, param, "MAX_OVER", ReturnType.Int32, x);
        this.implement = qh.fmp(inf, param, "IMPLEMENT_ID", ReturnType.UInt32, x);
        this.deltaAltitude = qh.fmp(inf, param, "DELTA_ALT", ReturnType.Double, x);
        this.driver = qh.fmq(inf, "DRV_ID", ReturnType.UInt32);
        for (j = 0; j < 8; j++)
        {
            this.counters[j] = qh.fmq(inf, "CNTR_" + (j + 1).ToString(), ReturnType.Int32);
        }
        for (k = 0; k < 4; k++)
        {
            this.tankLevels[k] = qh.fmq(inf, "CCHARS_OBJ_" + (k + 1).ToString() + ":VAL_LEV", ReturnType.Double);
            this.tankUpCounts[k] = qh.fmq(inf, param, "CCHARS_OBJ_" + (k + 1).ToString() + ":COUNT_UP", ReturnType.Int32, x);
            this.tankUpVolumes[k] = qh.fmq(inf, "CCHARS_OBJ_" + (k + 1).ToString() + ":VAL_UP", ReturnType.Double);
            this.tankDownCounts[k] = qh.fmq(inf, param, "CCHARS_OBJ_" + (k + 1).ToString() + ":COUNT_DN", ReturnType.Int32, x);
            this.tankDownVolumes[k] = qh.fmq(inf, "CCHARS_OBJ_" + (k + 1).ToString() + ":VAL_DN", ReturnType.Double);
        }
        for (l = 0; l < 4; l++)
        {
            this.motorHours[l] = qh.fmq(inf, param, "MOTOR_" + (l + 1).ToString() + ":MOVE_DURATION", ReturnType.TimeSpan, x);
            this.motorMoveHours[l] = qh.fmq(inf, param, "MOTOR_" + (l + 1).ToString() + ":MOVE_DURATION_M", ReturnType.TimeSpan, x);
            this.motorParkHours[l] = qh.fmq(inf, param, "MOTOR_" + (l + 1).ToString() + ":MOVE_DURATION_P", ReturnType.TimeSpan, x);
            this.motorFuel[l] = qh.fmq(inf, param, "MOTOR_" + (l + 1).ToString() + ":VSR", ReturnType.Double, x);
            this.motorFuelMove[l] = qh.fmq(inf, param, "MOTOR_" + (l + 1).ToString() + ":VSR_UNCONS", ReturnType.Double, x);
            this.motorFuelPark[l] = qh.fmq(inf, param, "MOTOR_" + (l + 1).ToString() + ":VSR_CONS", ReturnType.Double, x);
        }
        for (n = 0; n < 8; n++)
        {
            this.intervalCounters[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_COUNTER", ReturnType.Int32, x);
            this.intervalDistances[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_DISTANCE", ReturnType.Double, x);
            this.intervalDurations[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_DURATION", ReturnType.TimeSpan, x);
            this.intervalStartTimes[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_S_TIME", ReturnType.DateTime, x);
            this.intervalStartDistances[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_S_DISTANCE", ReturnType.Double, x);
            this.intervalEndTimes[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_E_TIME", ReturnType.DateTime, x);
            this.intervalEndDistances[n] = qh.fmq(inf, param, "ROUTE_ACCOUNT:VAL_" + (n + 1).ToString() + "_E_DISTANCE", ReturnType.Double, x);
        }
    }
    public void Fill(IZennoDor zennoDor, IDisposable req, AGListFields lf, int J, int ST, int I1, int I2, int CH, Image img, Select s = Select.Move)
    {
        IDataViewerFormatters iDataViewerFormatters = GetFormatters();
        qh qh = null;
        qh startId = null;
        qh endId = null;
        qh startAddress = null;
        qh endAddress = null;
        qh startType = null;
        qh endType = null;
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
        if (qh != null)
        {
            DevSwitchPrmStatusInfo[] array = null;
            int num = qh.fmo[I1];
            if (num != 0)
            {
                switch (qh.fmh.onStatusesDefined)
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
                            this.data.valArrays.TryGetValue(qh.fmh.name, out array);
                        }
                        break;
                    case StatusesDefinedType.ParametersCollection:
                        array = this.data.computeInfo.initInfo.gfArray;
                        break;
                }
                if (array != null && num <= array.Length)
                {
                    lf.S_NAME = array[num - 1].description;
                }
            }
        }
        if (startAddress != null)
        {
            lf.S_ADDRESS = (string)startAddress.fmj.get(J);
        }
        if (this.startLocation != null && string.IsNullOrWhiteSpace(lf.S_ADDRESS))
        {
            lf.S_ADDRESS = zennoDor.GetAddressFromLocation((Location)this.startLocation.fmj.get(J), this.data.computeInfo.initInfo.gfArray, this.data.computeInfo.addrDisplayPriority, this.startLocation.fmh.format, this.data.computeInfo.addDistanceToAddress, req);
        }
        if (startId != null)
        {
            lf.S_ID = (string)startId.fmj.get(J);
        }
        if (startType != null)
        {
            lf.S_TYPE = (int)startType.fmj.get(J);
        }
        lf.S_CHANNEL = CH.ToString();
        if (this.coords != null)
        {
            lf.S_LONGITUDE = iDataViewerFormatters.ToCustomString(this.coords[I1].longitude, "0.########");
            lf.S_LATITUDE = iDataViewerFormatters.ToCustomString(this.coords[I1].latitude, "0.########");
            lf.S_ALTITUDE = this.coords[I1].altitude;
        }
        lf.S_REAL_TIME = iDataViewerFormatters.ToCustomString(TimeZoneInfo.ConvertTimeFromUtc(this.times[I1], this.timeZone), "yyyy-MM-dd HH:mm:ss");
        DateTime dot = DateTime.MinValue;
        if (this.startRegTime != null)
        {
            lf.S_REG_TIME = iDataViewerFormatters.ToCustomString(dot = (DateTime)this.startRegTime.fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.startMoveTime != null)
        {
            lf.S_MOVE_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.startMoveTime.fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.startParkTime != null)
        {
            lf.S_PARK_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.startParkTime.fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (qh != null)
        {
            DevSwitchPrmStatusInfo[] array = null;
            int num = qh.fmo[I2];
            if (num != 0)
            {
                switch (qh.fmh.onStatusesDefined)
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
                            this.data.valArrays.TryGetValue(qh.fmh.name, out array);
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
        if (endAddress != null)
        {
            lf.E_ADDRESS = (string)endAddress.fmj.get(J);
        }
        if (this.endLocation != null && string.IsNullOrWhiteSpace(lf.E_ADDRESS))
        {
            lf.E_ADDRESS = zennoDor.GetAddressFromLocation((Location)this.endLocation.fmj.get(J), this.data.computeInfo.initInfo.gfArray, this.data.computeInfo.addrDisplayPriority, this.endLocation.fmh.format, this.data.computeInfo.addDistanceToAddress, req);
        }
        if (endId != null)
        {
            lf.E_ID = (string)endId.fmj.get(J);
        }
        if (endType != null)
        {
            lf.E_TYPE = (int)endType.fmj.get(J);
        }
        if (this.coords != null)
        {
            lf.E_LONGITUDE = iDataViewerFormatters.ToCustomString(this.coords[I2].longitude, "0.########");
            lf.E_LATITUDE = iDataViewerFormatters.ToCustomString(this.coords[I2].latitude, "0.########");
            lf.E_ALTITUDE = this.coords[I2].altitude;
        }
        AGListFields aGListFields = lf;
        DateTime dateTime = TimeZoneInfo.ConvertTimeFromUtc(this.times[I2], this.timeZone);

        aGListFields.E_REAL_TIME = dateTime.ToString("yyyy-MM-dd HH:mm:ss");
        DateTime mit = DateTime.MinValue;
        if (this.endRegTime != null)
        {
            lf.E_REG_TIME = iDataViewerFormatters.ToCustomString(mit = (DateTime)this.endRegTime.fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.endMoveTime != null)
        {
            lf.E_MOVE_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.endMoveTime.fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.endParkTime != null)
        {
            lf.E_PARK_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.endParkTime.fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        lf.ROW_IMAGE = img;
        if (this.distance != null)
        {
            lf.DISTANCE = (double)this.distance.fmj.get(J);
        }
        if (this.cmDistance != null)
        {
            lf.CM_DISTANCE = (double)this.cmDistance.fmj.get(J);
        }
        lf.DELTA_ALT = lf.E_ALTITUDE - lf.S_ALTITUDE;
        if (this.realDuration != null)
        {
            lf.REAL_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.realDuration.fmj.get(J), null);
        }
        lf.REG_CONT = iDataViewerFormatters.ToCustomString(mit - dot, null);
        if (this.moveDuration != null)
        {
            lf.MOVE_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.moveDuration.fmj.get(J), null);
        }
        if (this.parkDuration != null)
        {
            lf.PARK_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.parkDuration.fmj.get(J), null);
        }
        if (this.parkCounter != null)
        {
            lf.PARK_CNTR = (int)this.parkCounter.fmj.get(J);
        }
        if (this.maxSpeed != null)
        {
            lf.MAX_SPEED = (double)this.maxSpeed.fmj.get(J);
        }
        if (this.averageSpeed != null)
        {
            lf.AVER_SPEED = (double)this.averageSpeed.fmj.get(J);
        }
        if (this.osCounter != null)
        {
            lf.OS_COUNTER = (int)this.osCounter.fmj.get(J);
        }
        if (this.osSwitch != null)
        {
            lf.OS_DISTANCE = (this.osSwitch.fmn[I2] - this.osSwitch.fmn[I1]) / 1000.0;
            lf.OS_CONT = iDataViewerFormatters.ToCustomString(this.osSwitch.fmm[I2] - this.osSwitch.fmm[I1], null);
        }
        if (this.route != null)
        {
            int routeIndex = this.route.fmo[J];
            if (0 < routeIndex && routeIndex <= this.data.computeInfo.initInfo.gfArray.Length)
            {
                lf.ROUTE_NAME = this.data.computeInfo.initInfo.gfArray[routeIndex - 1].description;
            }
        }
        if (this.totalSquare != null)
        {
            lf.TOTL_SQUARE = (double)this.totalSquare.fmj.get(J);
        }
        if (this.completedSquare != null)
        {
            lf.CMPL_SQUARE = (double)this.completedSquare.fmj.get(J);
        }
        if (this.overSquare != null)
        {
            lf.OVER_SQUARE = (double)this.overSquare.fmj.get(J);
        }
        if (this.uncompletedSquare != null)
        {
            lf.UNCM_SQUARE = (double)this.uncompletedSquare.fmj.get(J);
        }
        if (this.maxOver != null)
        {
            lf.MAX_OVER = (int)this.maxOver.fmj.get(J);
        }
        if (this.implement != null)
        {
            DevSwitchPrmStatusInfo[] array2 = null;
            if (this.data.valArrays != null)
            {
                this.data.valArrays.TryGetValue(this.implement.fmh.name, out array2);
            }
            if (array2 != null)
            {
                int num = this.implement.fmo[J];
                if (0 < num && num <= array2.Length)
                {
                    string text;
                    lf.PLAN_DELTA = (lf.IMPL_NAMES = (text = array2[num - 1].description));
                    lf.IMPL_PELRIMEX = array2[num - 1].identifier;
                }
            }
        }
        if (this.deltaAltitude != null)
        {
            lf.DELTA_ALT = (double)this.deltaAltitude.fmj.get(J);
        }
        if (this.driver != null)
        {
            DevSwitchPrmStatusInfo[] array3 = null;
            if (this.data.valArrays != null)
            {
                this.data.valArrays.TryGetValue(this.driver.fmh.name, out array3);
            }
            if (array3 != null)
            {
                int num = this.driver.fmo[I1];
                if (0 < num && num <= array3.Length)
                {
                    lf.DRIVER_NAME = array3[num - 1].description;
                    lf.DRIVER_ID = array3[num - 1].identifier;
                }
            }
        }
        if (this.counters[0] != null)
        {
            lf.COUNTER1 = (long)(int)this.counters[0].fmj.get(J);
        }
        if (this.counters[1] != null)
        {
            lf.COUNTER2 = (long)(int)this.counters[1].fmj.get(J);
        }
        if (this.counters[2] != null)
        {
            lf.COUNTER3 = (long)(int)this.counters[2].fmj.get(J);
        }
        if (this.counters[3] != null)
        {
            lf.COUNTER4 = (long)(int)this.counters[3].fmj.get(J);
        }
        if (this.counters[4] != null)
        {
            lf.COUNTER5 = (long)(int)this.counters[4].fmj.get(J);
        }
        if (this.counters[5] != null)
        {
            lf.COUNTER6 = (long)(int)this.counters[5].fmj.get(J);
        }
        if (this.counters[6] != null)
        {
            lf.COUNTER7 = (long)(int)this.counters[6].fmj.get(J);
        }
        if (this.counters[7] != null)
        {
            lf.COUNTER8 = (long)(int)this.counters[7].fmj.get(J);
        }
        if (this.tankLevels[0] != null)
        {
            lf.T1_S_LEVEL = (double)this.tankLevels[0].fmj.get(I1);
            lf.T1_E_LEVEL = (double)this.tankLevels[0].fmj.get(I2);
        }
        if (this.tankUpCounts[0] != null)
        {
            lf.T1_UP_CNTR = (int)this.tankUpCounts[0].fmj.get(J);
        }
        if (this.tankUpVolumes[0] != null)
        {
            lf.T1_UP_VOL = (double)this.tankUpVolumes[0].fmj.get(I2) - (double)this.tankUpVolumes[0].fmj.get(I1);
        }
        if (this.tankDownCounts[0] != null)
        {
            lf.T1_DN_CNTR = (int)this.tankDownCounts[0].fmj.get(J);
        }
        if (this.tankDownVolumes[0] != null)
        {
            lf.T1_DN_VOL = (double)this.tankDownVolumes[0].fmj.get(I2) - (double)this.tankDownVolumes[0].fmj.get(I1);
        }
        if (this.tankLevels[1] != null)
        {
            lf.T2_S_LEVEL = (double)this.tankLevels[1].fmj.get(I1);
            lf.T2_E_LEVEL = (double)this.tankLevels[1].fmj.get(I2);
        }
        if (this.tankUpCounts[1] != null)
        {
            lf.T2_UP_CNTR = (int)this.tankUpCounts[1].fmj.get(J);
        }
        if (this.tankUpVolumes[1] != null)
        {
            lf.T2_UP_VOL = (double)this.tankUpVolumes[1].fmj.get(I2) - (double)this.tankUpVolumes[1].fmj.get(I1);
        }
        if (this.tankDownCounts[1] != null)
        {
            lf.T2_DN_CNTR = (int)this.tankDownCounts[1].fmj.get(J);
        }
        if (this.tankDownVolumes[1] != null)
        {
            lf.T2_DN_VOL = (double)this.tankDownVolumes[1].fmj.get(I2) - (double)this.tankDownVolumes[1].fmj.get(I1);
        }
        if (this.tankLevels[2] != null)
        {
            lf.T3_S_LEVEL = (double)this.tankLevels[2].fmj.get(I1);
            lf.T3_E_LEVEL = (double)this.tankLevels[2].fmj.get(I2);
        }
        if (this.tankUpCounts[2] != null)
        {
            lf.T3_UP_CNTR = (int)this.tankUpCounts[2].fmj.get(J);
        }
        if (this.tankUpVolumes[2] != null)
        {
            lf.T3_UP_VOL = (double)this.tankUpVolumes[2].fmj.get(I2) - (double)this.tankUpVolumes[2].fmj.get(I1);
        }
        if (this.tankDownCounts[2] != null)
        {
            lf.T3_DN_CNTR = (int)this.tankDownCounts[2].fmj.get(J);
        }
        if (this.tankDownVolumes[2] != null)
        {
            lf.T3_DN_VOL = (double)this.tankDownVolumes[2].fmj.get(I2) - (double)this.tankDownVolumes[2].fmj.get(I1);
        }
        if (this.tankLevels[3] != null)
        {
            lf.T4_S_LEVEL = (double)this.tankLevels[3].fmj.get(I1);
            lf.T4_E_LEVEL = (double)this.tankLevels[3].fmj.get(I2);
        }
        if (this.tankUpCounts[3] != null)
        {
            lf.T4_UP_CNTR = (int)this.tankUpCounts[3].fmj.get(J);
        }
        if (this.tankUpVolumes[3] != null)
        {
            lf.T4_UP_VOL = (double)this.tankUpVolumes[3].fmj.get(I2) - (double)this.tankUpVolumes[3].fmj.get(I1);
        }
        if (this.tankDownCounts[3] != null)
        {
            lf.T4_DN_CNTR = (int)this.tankDownCounts[3].fmj.get(J);
        }
        if (this.tankDownVolumes[3] != null)
        {
            lf.T4_DN_VOL = (double)this.tankDownVolumes[3].fmj.get(I2) - (double)this.tankDownVolumes[3].fmj.get(I1);
        }
        if (this.motorHours[0] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[0].fmj.get(J);
            lf.M1_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[0] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[0].fmj.get(J);
            lf.M1_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[0] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[0].fmj.get(J);
            lf.M1_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[0] != null)
        {
            lf.M1_FUEL = (double)this.motorFuel[0].fmj.get(J);
        }
        if (this.motorFuelMove[0] != null)
        {
            lf.M1_FUEL_MOV = (double)this.motorFuelMove[0].fmj.get(J);
        }
        if (this.motorFuelPark[0] != null)
        {
            lf.M1_FUEL_PRK = (double)this.motorFuelPark[0].fmj.get(J);
        }
        if (this.motorHours[1] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[1].fmj.get(J);
            lf.M2_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[1] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[1].fmj.get(J);
            lf.M2_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[1] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[1].fmj.get(J);
            lf.M2_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[1] != null)
        {
            lf.M2_FUEL = (double)this.motorFuel[1].fmj.get(J);
        }
        if (this.motorFuelMove[1] != null)
        {
            lf.M2_FUEL_MOV = (double)this.motorFuelMove[1].fmj.get(J);
        }
        if (this.motorFuelPark[1] != null)
        {
            lf.M2_FUEL_PRK = (double)this.motorFuelPark[1].fmj.get(J);
        }
        if (this.motorHours[2] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[2].fmj.get(J);
            lf.M3_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[2] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[2].fmj.get(J);
            lf.M3_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[2] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[2].fmj.get(J);
            lf.M3_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[2] != null)
        {
            lf.M3_FUEL = (double)this.motorFuel[2].fmj.get(J);
        }
        if (this.motorFuelMove[2] != null)
        {
            lf.M3_FUEL_MOV = (double)this.motorFuelMove[2].fmj.get(J);
        }
        if (this.motorFuelPark[2] != null)
        {
            lf.M3_FUEL_PRK = (double)this.motorFuelPark[2].fmj.get(J);
        }
        if (this.motorHours[3] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorHours[3].fmj.get(J);
            lf.M4_HOURS = timeSpan.TotalHours;
        }
        if (this.motorMoveHours[3] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorMoveHours[3].fmj.get(J);
            lf.M4_M_HOURS = timeSpan.TotalHours;
        }
        if (this.motorParkHours[3] != null)
        {
            TimeSpan timeSpan = (TimeSpan)this.motorParkHours[3].fmj.get(J);
            lf.M4_P_HOURS = timeSpan.TotalHours;
        }
        if (this.motorFuel[3] != null)
        {
            lf.M4_FUEL = (double)this.motorFuel[3].fmj.get(J);
        }
        if (this.motorFuelMove[3] != null)
        {
            lf.M4_FUEL_MOV = (double)this.motorFuelMove[3].fmj.get(J);
        }
        if (this.motorFuelPark[3] != null)
        {
            lf.M4_FUEL_PRK = (double)this.motorFuelPark[3].fmj.get(J);
        }
        if (this.intervalCounters[0] != null)
        {
            lf.I1_COUNTER = (int)this.intervalCounters[0].fmj.get(J);
        }
        if (this.intervalDistances[0] != null)
        {
            lf.I1_DISTANCE = (double)this.intervalDistances[0].fmj.get(J);
        }
        if (this.intervalDurations[0] != null)
        {
            lf.I1_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[0].fmj.get(J), null);
        }
        if (this.intervalStartTimes[0] != null)
        {
            lf.I1_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[0].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[0] != null)
        {
            lf.I1_S_DIST = (double)this.intervalStartDistances[0].fmj.get(J);
        }
        if (this.intervalEndTimes[0] != null)
        {
            lf.I1_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[0].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[0] != null)
        {
            lf.I1_E_DIST = (double)this.intervalEndDistances[0].fmj.get(J);
        }
        if (this.intervalCounters[1] != null)
        {
            lf.I2_COUNTER = (int)this.intervalCounters[1].fmj.get(J);
        }
        if (this.intervalDistances[1] != null)
        {
            lf.I2_DISTANCE = (double)this.intervalDistances[1].fmj.get(J);
        }
        if (this.intervalDurations[1] != null)
        {
            lf.I2_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[1].fmj.get(J), null);
        }
        if (this.intervalStartTimes[1] != null)
        {
            lf.I2_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[1].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[1] != null)
        {
            lf.I2_S_DIST = (double)this.intervalStartDistances[1].fmj.get(J);
        }
        if (this.intervalEndTimes[1] != null)
        {
            lf.I2_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[1].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[1] != null)
        {
            lf.I2_E_DIST = (double)this.intervalEndDistances[1].fmj.get(J);
        }
        if (this.intervalCounters[2] != null)
        {
            lf.I3_COUNTER = (int)this.intervalCounters[2].fmj.get(J);
        }
        if (this.intervalDistances[2] != null)
        {
            lf.I3_DISTANCE = (double)this.intervalDistances[2].fmj.get(J);
        }
        if (this.intervalDurations[2] != null)
        {
            lf.I3_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[2].fmj.get(J), null);
        }
        if (this.intervalStartTimes[2] != null)
        {
            lf.I3_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[2].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[2] != null)
        {
            lf.I3_S_DIST = (double)this.intervalStartDistances[2].fmj.get(J);
        }
        if (this.intervalEndTimes[2] != null)
        {
            lf.I3_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[2].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[2] != null)
        {
            lf.I3_E_DIST = (double)this.intervalEndDistances[2].fmj.get(J);
        }
        if (this.intervalCounters[3] != null)
        {
            lf.I4_COUNTER = (int)this.intervalCounters[3].fmj.get(J);
        }
        if (this.intervalDistances[3] != null)
        {
            lf.I4_DISTANCE = (double)this.intervalDistances[3].fmj.get(J);
        }
        if (this.intervalDurations[3] != null)
        {
            lf.I4_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[3].fmj.get(J), null);
        }
        if (this.intervalStartTimes[3] != null)
        {
            lf.I4_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[3].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[3] != null)
        {
            lf.I4_S_DIST = (double)this.intervalStartDistances[3].fmj.get(J);
        }
        if (this.intervalEndTimes[3] != null)
        {
            lf.I4_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[3].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[3] != null)
        {
            lf.I4_E_DIST = (double)this.intervalEndDistances[3].fmj.get(J);
        }
        if (this.intervalCounters[4] != null)
        {
            lf.I5_COUNTER = (int)this.intervalCounters[4].fmj.get(J);
        }
        if (this.intervalDistances[4] != null)
        {
            lf.I5_DISTANCE = (double)this.intervalDistances[4].fmj.get(J);
        }
        if (this.intervalDurations[4] != null)
        {
            lf.I5_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[4].fmj.get(J), null);
        }
        if (this.intervalStartTimes[4] != null)
        {
            lf.I5_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[4].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[4] != null)
        {
            lf.I5_S_DIST = (double)this.intervalStartDistances[4].fmj.get(J);
        }
        if (this.intervalEndTimes[4] != null)
        {
            lf.I5_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[4].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[4] != null)
        {
            lf.I5_E_DIST = (double)this.intervalEndDistances[4].fmj.get(J);
        }
        if (this.intervalCounters[5] != null)
        {
            lf.I6_COUNTER = (int)this.intervalCounters[5].fmj.get(J);
        }
        if (this.intervalDistances[5] != null)
        {
            lf.I6_DISTANCE = (double)this.intervalDistances[5].fmj.get(J);
        }
        if (this.intervalDurations[5] != null)
        {
            lf.I6_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[5].fmj.get(J), null);
        }
        if (this.intervalStartTimes[5] != null)
        {
            lf.I6_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[5].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[5] != null)
        {
            lf.I6_S_DIST = (double)this.intervalStartDistances[5].fmj.get(J);
        }
        if (this.intervalEndTimes[5] != null)
        {
            lf.I6_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[5].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[5] != null)
        {
            lf.I6_E_DIST = (double)this.intervalEndDistances[5].fmj.get(J);
        }
        if (this.intervalCounters[6] != null)
        {
            lf.I7_COUNTER = (int)this.intervalCounters[6].fmj.get(J);
        }
        if (this.intervalDistances[6] != null)
        {
            lf.I7_DISTANCE = (double)this.intervalDistances[6].fmj.get(J);
        }
        if (this.intervalDurations[6] != null)
        {
            lf.I7_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[6].fmj.get(J), null);
        }
        if (this.intervalStartTimes[6] != null)
        {
            lf.I7_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[6].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[6] != null)
        {
            lf.I7_S_DIST = (double)this.intervalStartDistances[6].fmj.get(J);
        }
        if (this.intervalEndTimes[6] != null)
        {
            lf.I7_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[6].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[6] != null)
        {
            lf.I7_E_DIST = (double)this.intervalEndDistances[6].fmj.get(J);
        }
        if (this.intervalCounters[7] != null)
        {
            lf.I8_COUNTER = (int)this.intervalCounters[7].fmj.get(J);
        }
        if (this.intervalDistances[7] != null)
        {
            lf.I8_DISTANCE = (double)this.intervalDistances[7].fmj.get(J);
        }
        if (this.intervalDurations[7] != null)
        {
            lf.I8_CONT = iDataViewerFormatters.ToCustomString((TimeSpan)this.intervalDurations[7].fmj.get(J), null);
        }
        if (this.intervalStartTimes[7] != null)
        {
            lf.I8_S_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalStartTimes[7].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalStartDistances[7] != null)
        {
            lf.I8_S_DIST = (double)this.intervalStartDistances[7].fmj.get(J);
        }
        if (this.intervalEndTimes[7] != null)
        {
            lf.I8_E_TIME = iDataViewerFormatters.ToCustomString((DateTime)this.intervalEndTimes[7].fmj.get(J), "yyyy-MM-dd HH:mm:ss");
        }
        if (this.intervalEndDistances[7] != null)
        {
            lf.I8_E_DIST = (double)this.intervalEndDistances[7].fmj.get(J);
        }
    }
    private IDataViewerFormatters GetFormatters()
    {
        return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IDataViewerFormatters>(IfUnresolved.Throw);
    }
}
