/*
 * Declares the application's COM automation surface: one large interface of properties and methods
 * for outside clients, and a dispatch-only interface of events they can sink. Members are grouped
 * by level: groups and cars, check points, trips, trip entries and coordinate entries. Each level
 * has an int count, a settable int index and values under the same prefix. Long jobs such as trip
 * and field computing are started or awaited by method calls and observed through int Busy,
 * Percents and Check getters. Times and lists cross the boundary as strings, and arrays as Object.
 */
using System;
using System.Runtime.InteropServices;

namespace ZennoDor.OleServer
{
  /// <summary>
  /// With no InterfaceType attribute this interface is exported as dual, so early-bound clients
  /// call through vtable slots in declaration order. New members belong at the end, and moving or
  /// removing existing ones breaks compiled clients of this GUID.
  /// </summary>
  [ComVisible(true)]
  [Guid("F5EF148F-5059-43D0-9F70-71DBAE21EAB3")]
  public interface IAutoGRAPHAutomation
  {
    string CurrentVersion { get; }

    /// <summary>
    /// The Group* and Car* getters take no arguments. The group or car they describe can only come
    /// from state held by the implementing object, such as the settable GroupIndex and CarIndex.
    /// </summary>
    int GroupsNum { get; }
    int GroupIndex { get; set; }
    int GroupCarsNum { get; }
    int CarIndex { get; set; }
    string GroupName { get; }
    string GroupAddress { get; }
    string GroupContacts { get; }
    int CarDevice { get; }
    string CarModel { get; }
    string CarNumber { get; }
    string CarAlias { get; }
    string CarTelNum { get; }
    /// <summary>
    /// Position, course and speed are double. The park and last times below are strings, not
    /// DateTime, so their format is set by the implementation.
    /// </summary>
    double CarLatitude { get; }
    double CarLongitude { get; }
    double CarCourse { get; }
    double CarSpeed { get; }
    string CarParkTime { get; }
    string CarLastTime { get; }
    string CarLastATime { get; }
    int CarFlags { get; }
    string CarCheckPointsFile { get; }

    /// <summary>
    /// Unlike the index-driven getters, the GoTo methods name their target directly by group file
    /// name and device number.
    /// </summary>
    void ShowApplication();
    void HideApplication();
    void GoToCarLastPosition(string GroupFileName, int CarDevice);
    void GoToCarLastTrack(string GroupFileName, int CarDevice);

    /// <summary>
    /// Every CheckPoint* property except CheckPointsNum has a setter, so a client can both read and
    /// change check point values.
    /// </summary>
    int CheckPointsNum { get; }
    int CheckPointIndex { get; set; }
    string CheckPointName { get; set; }
    string CheckPointAddress { get; set; }
    string CheckPointID { get; set; }
    double CheckPointLatitude { get; set; }
    double CheckPointLongitude { get; set; }
    int CheckPointRadius { get; set; }
    int CheckPointFixTime { get; set; }
    int CheckPointWeekDays { get; set; }

    /// <summary>
    /// DeleteCheckPoint takes no argument, so the check point it removes comes from object state.
    /// AddCheckPointEx adds FixTime and WeekDays to the AddCheckPoint argument list.
    /// </summary>
    void LoadChPFromFile(string FileName);
    void SaveChPToFile(string FileName);
    void ClearCheckPoints();
    void AddCheckPoint(string Name, string Address, string ID, double Latitude, double Longitude, int Radius);
    void AddCheckPointEx(string Name, string Address, string ID, double Latitude, double Longitude, int Radius, int FixTime, int WeekDays);
    string WorkDirectory { get; }
    void DeleteCheckPoint();
    string GroupFileName { get; }

    void SetCarChPParameters(string GroupFileName, int CarDevice, int CarDefault, string CarCheckPointsFile,
                                    int CarCallPointsByPark, int CarCallPointsByParkTime, int CarCallPointsBySens,
                                    int CarCallPointsBySensIndex, int CarCallPointsBySensTime, string CarGeoZonesFile);

    void SetGroupIndexByFileName(string GroupFileName);
    /// <summary>
    /// StartComputing returns nothing, so progress and status are polled through ComputingBusy,
    /// ComputingPercents and ComputingCheck. WaitForComputing takes the same six arguments in the
    /// same order, and the events interface declares OnEndComputing.
    /// </summary>
    void StartComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, int TakeTripsSetup);
    int ComputingBusy { get; }
    int ComputingPercents { get; }
    int ComputingCheck { get; }

    /// <summary>
    /// Only TripIndex is settable in the trip block; every TripStart*, TripEnd* and trip total
    /// below is get-only.
    /// </summary>
    int TripsNum { get; }
    int TripIndex { get; set; }
    int TripCase { get; }

    string TripStartName { get; }
    string TripStartAddress { get; }
    string TripStartIDP { get; }
    /// <summary>
    /// Trip coordinates declare longitude before latitude, the reverse of the Car* pair.
    /// </summary>
    double TripStartLongitude { get; }
    double TripStartLatitude { get; }
    string TripStartRealTime { get; }
    string TripStartRegTime { get; }

    string TripEndName { get; }
    string TripEndAddress { get; }
    string TripEndIDP { get; }
    double TripEndLongitude { get; }
    double TripEndLatitude { get; }
    string TripEndRealTime { get; }
    string TripEndRegTime { get; }

    /// <summary>
    /// Durations such as TripRealCont and TripMoveCont are strings, while distance, speed, hours
    /// and fuel are double. Each motor value exists once for motor 1 and once for motor 2.
    /// </summary>
    double TripDistance { get; }
    string TripRealCont { get; }
    string TripRegCont { get; }
    string TripMoveCont { get; }
    string TripParkCont { get; }
    double TripMaxSpeed { get; }
    double TripAverSpeed { get; }
    double TripMotor1Hours { get; }
    double TripMotor1MoveHours { get; }
    double TripMotor1ParkHours { get; }
    double TripMotor1Fuel { get; }
    double TripMotor2Hours { get; }
    double TripMotor2MoveHours { get; }
    double TripMotor2ParkHours { get; }
    double TripMotor2Fuel { get; }

    /// <summary>
    /// The Entry* block repeats the trip block one level down: a count, the settable EntryIndex,
    /// then start and end points, times, distance and motor values, again longitude before
    /// latitude.
    /// </summary>
    int TripEntriesNum { get; }
    int EntryIndex { get; set; }
    int EntryID { get; }
    string EntryStartName { get; }
    string EntryStartAddress { get; }
    string EntryStartIDP { get; }
    double EntryStartLongitude { get; }
    double EntryStartLatitude { get; }
    string EntryStartRealTime { get; }
    string EntryEndName { get; }
    string EntryEndAddress { get; }
    string EntryEndIDP { get; }
    double EntryEndLongitude { get; }
    double EntryEndLatitude { get; }
    string EntryEndRealTime { get; }
    double EntryDistance { get; }
    int EntryParkCntr { get; }
    string EntryRealCont { get; }
    string EntryMoveCont { get; }
    string EntryParkCont { get; }
    double EntryMaxSpeed { get; }
    double EntryAverSpeed { get; }
    double EntryMotor1Hours { get; }
    double EntryMotor1MoveHours { get; }
    double EntryMotor1ParkHours { get; }
    double EntryMotor1Fuel { get; }
    double EntryMotor2Hours { get; }
    double EntryMotor2MoveHours { get; }
    double EntryMotor2ParkHours { get; }
    double EntryMotor2Fuel { get; }

    void WaitForComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, int TakeTripsSetup);
    int ComputingTimeout { get; set; }
    void EnterPassword(string Password);
    /// <summary>
    /// ExportTrackToFile passes its options, including CreateAlways and WaitForCompleted, as int
    /// rather than bool.
    /// </summary>
    void ExportTrackToFile(string FileName, int PropDefault, string Placemark, int TrackThick, int TrackColorIndex, int IconTypes, int TimeOffset, int CreateAlways, int WaitForCompleted);

    /// <summary>
    /// A third level under the trip is chosen by the settable CrdEntryIndex or by
    /// SetCrdEntryIndexByTime with a time string. Sensors 1 to 6 are separate getters here, and 7
    /// and 8 are declared much later.
    /// </summary>
    int TripCrdEntriesNum { get; }
    int CrdEntryIndex { get; set; }
    string CrdEntryTime { get; }
    double CrdEntryLatitude { get; }
    double CrdEntryLongitude { get; }
    double CrdEntryDistance { get; }
    double CrdEntrySpeed { get; }
    int CrdEntrySensor1 { get; }
    int CrdEntrySensor2 { get; }
    int CrdEntrySensor3 { get; }
    int CrdEntrySensor4 { get; }
    int CrdEntrySensor5 { get; }
    int CrdEntrySensor6 { get; }
    void SetCrdEntryIndexByTime(string Time);
    string CarHandle { get; }
    /// <summary>
    /// TrackCrdsStr is a string, while TrackCrdsArray further down returns Object, which COM
    /// clients receive as a VARIANT.
    /// </summary>
    string TrackCrdsStr { get; }
    string CarRoute { get; }
    string CarDrivers { get; }
    void ExportListToFile(string FileName, string ListType, string ListKind, int Add, int CreateAlways);
    int CrdEntryFlags { get; }
    /// <summary>
    /// CarSensor7 and CarSensor8 are declared much later than sensors 1 to 6, so sensor numbers do
    /// not map to adjacent vtable slots.
    /// </summary>
    int CarSensor1 { get; }
    int CarSensor2 { get; }
    int CarSensor3 { get; }
    int CarSensor4 { get; }
    int CarSensor5 { get; }
    int CarSensor6 { get; }

    /// <summary>
    /// Sensors 1 to 6 each get a counter, a distance and a duration string per trip. Sensors 7 and
    /// 8 get the same three members further down.
    /// </summary>
    int TripSensor1Cntr { get; }
    double TripSensor1Distance { get; }
    string TripSensor1Cont { get; }
    int TripSensor2Cntr { get; }
    double TripSensor2Distance { get; }
    string TripSensor2Cont { get; }
    int TripSensor3Cntr { get; }
    double TripSensor3Distance { get; }
    string TripSensor3Cont { get; }
    int TripSensor4Cntr { get; }
    double TripSensor4Distance { get; }
    string TripSensor4Cont { get; }
    int TripSensor5Cntr { get; }
    double TripSensor5Distance { get; }
    string TripSensor5Cont { get; }
    int TripSensor6Cntr { get; }
    double TripSensor6Distance { get; }
    string TripSensor6Cont { get; }

    string PropertyName { get; set; }
    string PropertyValue { get; set; }

    /// <summary>
    /// These methods return nothing, so a failure reaches a COM client only as an exception turned
    /// into a failing HRESULT.
    /// </summary>
    void WaitForInitializing();
    void SetCarIndexByDevice(int CarDevice);
    void ExportDataToFile(string FileName, int DataTypes, int CreateAlways);
    string TripEntriesListTypeName { get; set; }
    string TripEntriesListKindName { get; set; }
    int PropertyCheck { get; }
    string CrdEntryDriverID { get; }
    /// <summary>
    /// Typed Object, so this interface fixes neither the contents nor the element type. The same
    /// holds for the Counters*Array properties.
    /// </summary>
    Object TrackCrdsArray { get; }

    /// <summary>
    /// These three are read-only, unlike the settable GroupIndex, CarIndex and TripIndex. Sleep
    /// takes milliseconds as int.
    /// </summary>
    string CurrentGroupFileName { get; }
    int CurrentCarDevice { get; }
    int CurrentTripIndex { get; }
    void Sleep(int Milliseconds);

    string EntryStartType { get; }
    string EntryStartChannel { get; }
    string EntryStartPlanTime { get; }
    string EntryEndType { get; }
    string EntryEndChannel { get; }
    string EntryEndPlanTime { get; }
    string EntryPlanCont { get; }
    /// <summary>
    /// Tank levels come in start/end pairs for tanks 1 and 2 here and tanks 3 and 4 later, at both
    /// trip and entry level.
    /// </summary>
    double TripTank1StartLevel { get; }
    double TripTank1EndLevel { get; }
    double TripTank2StartLevel { get; }
    double TripTank2EndLevel { get; }
    double EntryTank1StartLevel { get; }
    double EntryTank1EndLevel { get; }
    double EntryTank2StartLevel { get; }
    double EntryTank2EndLevel { get; }
    /// <summary>
    /// Eight separate int getters rather than one indexed member, so a client cannot loop over them
    /// by number.
    /// </summary>
    int CrdEntryLLS1 { get; }
    int CrdEntryLLS2 { get; }
    int CrdEntryLLS3 { get; }
    int CrdEntryLLS4 { get; }
    int CrdEntryLLS5 { get; }
    int CrdEntryLLS6 { get; }
    int CrdEntryLLS7 { get; }
    int CrdEntryLLS8 { get; }

    /// <summary>
    /// Counters come in pairs 1-2 and 3-4 here, with 5-6 and 7-8 added later. Each pair has an
    /// entries count and an Object array.
    /// </summary>
    int TripCntr12EntriesNum { get; }
    int TripCntr34EntriesNum { get; }
    Object Counters12Array { get; }
    Object Counters34Array { get; }
    string TripRouteName { get; }

    /// <summary>
    /// CarDevices is one string, so several devices are passed as text whose separator is set by
    /// the implementation.
    /// </summary>
    void ExportCarsToFile(string FileName, string CarDevices, int PropDefault, string Comment, string Placemark,
                          int TimeOffset, int CreateAlways, int WaitForCompleted);

    int CrdEntrySensor7 { get; }
    int CrdEntrySensor8 { get; }

    string CrdEntryChPName { get; }
    string CrdEntryChPAddress { get; }
    string CrdEntryChPID { get; }

    /// <summary>
    /// SetCurrentCoords takes latitude first, though several getters above declare longitude before
    /// latitude.
    /// </summary>
    void SetCurrentCoords(double Latitude, double Longitude);

    int CurrentCheckPointIndex { get; }
    int CarSensor7 { get; }
    int CarSensor8 { get; }
    double TripTank3StartLevel { get; }
    double TripTank3EndLevel { get; }
    double TripTank4StartLevel { get; }
    double TripTank4EndLevel { get; }
    int TripSensor7Cntr { get; }
    double TripSensor7Distance { get; }
    string TripSensor7Cont { get; }
    int TripSensor8Cntr { get; }
    double TripSensor8Distance { get; }
    string TripSensor8Cont { get; }

    int TripCntr56EntriesNum { get; }
    int TripCntr78EntriesNum { get; }
    double EntryTank3StartLevel { get; }
    double EntryTank3EndLevel { get; }
    double EntryTank4StartLevel { get; }
    double EntryTank4EndLevel { get; }
    Object Counters56Array { get; }
    Object Counters78Array { get; }
    string CarGeoZonesFile { get; }
    string CrdEntryGeoZName { get; }
    string CrdEntryGeoZAddress { get; }
    string CrdEntryGeoZID { get; }
    string CrdEntryDriverName { get; }
    string TripDriverName { get; }
    string TripDriverID { get; }
    void CmnExPropertySet(string PropertyName);
    void CarExPropertySet(string PropertyName, int SerNum);
    string CmnExPropertyValue { get; set; }
    string CarExPropertyValue { get; set; }
    /// <summary>
    /// Start and Wait share one parameter list, with WorkWidth as double and WorkSensor as int. The
    /// FieldsComputing* getters follow the pattern of the Computing* ones, and the events interface
    /// declares OnEndFieldsComputing.
    /// </summary>
    void StartFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, double WorkWidth, int WorkSensor);
    void WaitForFieldsComputing(string GroupFileName, int CarDevice, string FirstTime, string LastTime, string DataSource, double WorkWidth, int WorkSensor);
    int FieldsComputingTimeout { get; set; }
    int FieldsComputingBusy { get; }
    int FieldsComputingPercents { get; }
    int FieldsComputingCheck { get; }

    double CurrentLatitude { get; }
    double CurrentLongitude { get; }
    double CurrentAltitude { get; }
    string CarPlacement { get; }
    /// <summary>
    /// City, street and house go as separate strings. MaxDistance is int.
    /// </summary>
    void ShowAddress(string City, string Street, string House);
    void FindNearestAddress(string City, string Street, string House, double Latitude, double Longitude, int MaxDistance);
    string CurrentTime { get; }
    void ReceiveOnlineData(int CarDevice);
    string TripImplementNames { get; }
    string TripImplementPelriMex { get; }
    string FieldsList { get; set; }
    /// <summary>
    /// The Ex variants pack devices, widths, offsets and sensors each into one string rather than
    /// arrays.
    /// </summary>
    void StartFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime, string DataSource,
                                string WorkWidths, string WorkOffsets, string WorkSensors);
    void WaitForFieldsComputingEx(int Type, string DevicesList, string FirstTime, string LastTime, string DataSource,
                                string WorkWidths, string WorkOffsets, string WorkSensors);
    int FieldsComputingTotalPercents { get; }
    double TripTotalArea { get; }
    double TripComplArea { get; }
    double TripIncomplArea { get; }
    double TripOverArea { get; }
    int TripOverCntrMax { get; }
    /// <summary>
    /// Trash points are identified by a GUID passed as a string. The two Add methods return a
    /// string, and every other TrashPoint member takes guidStr.
    /// </summary>
    string AddTrashPointByAddress(string Name, string Id, int Radius, string Address);
    /// <summary>
    /// Takes longitude before latitude, the reverse of SetCurrentCoords.
    /// </summary>
    string AddTrashPointByCoords(string Name, string Id, int Radius, double Lon, double Lat);
    /// <summary>
    /// The bool results here marshal to COM as VARIANT_BOOL by default.
    /// </summary>
    bool UpdateTrashPoint(string guidStr, string Name, string Id);
    bool GoToTrashPoint(string guidStr);
    string GetTrashPointName(string guidStr);
    string GetTrashPointId(string guidStr);
    string GetTrashPointParent(string guidStr);
    double GetTrashPointLatitude(string guidStr);
    double GetTrashPointLongitude(string guidStr);
    int GetTrashPointRadius(string guidStr);
    bool SetTrashPointRadius(string guidStr, int Radius);

  }

  /// <summary>
  /// An event source interface for COM clients. Being dispatch-only, it is bound by DispId, so the
  /// PelriMex 201 to 206 and the GUID must stay the same for existing sinks.
  /// </summary>
  [Guid("590E3923-C635-4464-B7A5-70A1C3CA652F")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IAutoGRAPHAutomationEvents
  {
    /// <summary>
    /// Each event takes no arguments and returns nothing, so a sink learns only which event fired.
    /// </summary>
    [DispId(201)]
    void OnChangeCarsLists();

    [DispId(202)]
    void OnReceiveOnlineData();

    [DispId(203)]
    void OnCloseServer();

    [DispId(204)]
    void OnChangeParameters();

    /// <summary>
    /// Lets a sink learn that computing ended without polling ComputingBusy.
    /// </summary>
    [DispId(205)]
    void OnEndComputing();

    [DispId(206)]
    void OnEndFieldsComputing();
  }
}
