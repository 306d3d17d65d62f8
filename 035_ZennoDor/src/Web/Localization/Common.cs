/*
 * Supplies a set of public string fields, and each field gets its value from its own initializer
 * calling wb.hab with the same first argument and an integer second argument. The calls in this
 * file run in declaration order each time a Common is constructed, before any constructor body.
 * Every string field here carries the Translatable attribute, as the class does, except
 * ErrorController, ErrorAction, ErrorStackTrace and ErrorText. The static Default field builds one
 * instance during the type's static initialization and exposes it for shared use.
 */
using System;

using GarraTix;


namespace Web.Localization
{
    [Translatable]
    public partial class Common
    {
        /// <summary>
        /// The initializer runs once per constructed instance, so the field keeps whatever the call
        /// returned at that moment. Because the field is public and not readonly, any caller can
        /// overwrite it on a given instance, including the shared Default. A write through Default
        /// is then seen by every reader of Default, but not by separately constructed instances.
        /// </summary>
        [Translatable]
        public string AccessDenied = wb.hab("", 59184);
        [Translatable]
        public string ReportsSchedulerDenied = wb.hab("", 58950);
        [Translatable]
        public string CantSendToMail = wb.hab("", 58295);
        [Translatable]
        public string PageNotFound = wb.hab("", 63440);
        [Translatable]
        public string Name = wb.hab("", 61875);
        [Translatable]
        public string FromTemplate = wb.hab("", 59456);
        /// <summary>
        /// The three Selection fields are independent values tied together only by their names and
        /// position. Adding another selection choice means declaring a new field with its own
        /// initializer; nothing here enumerates the set.
        /// </summary>
        [Translatable]
        public string SelectionAll = wb.hab("", 58608);
        [Translatable]
        public string SelectionNone = wb.hab("", 60180);
        [Translatable]
        public string SelectionInverse = wb.hab("", 58184);
        [Translatable]
        public string OnlineTime = wb.hab("", 57979);
        [Translatable]
        public string UsersOnline = wb.hab("", 62634);

        /// <summary>
        /// CurrentLocationCaption below passes the same integer as LocationCurrent further down.
        /// Both fields therefore receive the results of identical calls, and giving either one its
        /// own number separates them.
        /// </summary>
        [Translatable]
        public string CurrentLocationHere = wb.hab("", 59178);
        [Translatable]
        public string CurrentLocationCaption = wb.hab("", 58116);

        [Translatable]
        public string NotShown = wb.hab("", 59617);

        [Translatable]
        public string MobileCheckpoints = wb.hab("", 63623);

        [Translatable]
        public string CanNotUseChars = wb.hab("", 58391);
        [Translatable]
        public string NameAlreadyExists = wb.hab("", 59600);
        [Translatable]
        public string EnterName = wb.hab("", 62775);
        [Translatable]
        public string ShortMinutes = wb.hab("", 57931);
        [Translatable]
        public string Organization = wb.hab("", 61277);
        [Translatable]
        public string OrganizationID = wb.hab("", 61551);
        [Translatable]
        public string CommonInfo = wb.hab("", 63085);
        [Translatable]
        public string ContactData = wb.hab("", 59964);
        [Translatable]
        public string Settings = wb.hab("", 59299);
        [Translatable]
        public string GlobalRoles = wb.hab("", 61637);
        [Translatable]
        public string Map = wb.hab("", 62277);
        [Translatable]
        public string MapFullScreen = wb.hab("", 58878);
        [Translatable]
        public string UTCOffset = wb.hab("", 60981);
        [Translatable]
        public string PassLifeTime = wb.hab("", 61268);
        [Translatable]
        public string SecuritySettings = wb.hab("", 60910);
        [Translatable]
        public string PassNotExpired = wb.hab("", 62409);

        /// <summary>
        /// Enabled and Disabled are two separate fields, not a pair derived from one value. Each
        /// must be changed on its own if one of them needs a different argument.
        /// </summary>
        [Translatable]
        public string Enabled = wb.hab("", 62858);
        [Translatable]
        public string Disabled = wb.hab("", 59609);

        [Translatable]
        public string DisabledByBilling = wb.hab("", 62233);

        [Translatable]
        public string NoSettings = wb.hab("", 61530);
        [Translatable]
        public string DeleteObject = wb.hab("", 61354);
        [Translatable]
        public string SelectGroupOrItem = wb.hab("", 59764);
        [Translatable]
        public string SelectUser = wb.hab("", 59344);
        [Translatable]
        public string ChartByDistance = wb.hab("", 61313);
        [Translatable]
        public string ChartByTime = wb.hab("", 63528);
        [Translatable]
        public string StageTabs = wb.hab("", 60674);
        [Translatable]
        public string PlaySound = wb.hab("", 57729);
        [Translatable]
        public string GroupCurrent = wb.hab("", 58814);
        [Translatable]
        public string GroupCurrentSubgroups = wb.hab("", 58778);
        [Translatable]
        public string GeofencesBySettings = wb.hab("", 62601);
        [Translatable]
        public string Actions = wb.hab("", 59644);
        [Translatable]
        public string OtherOrganizations = wb.hab("", 63304);
        [Translatable]
        public string ChartZoomOut = wb.hab("", 57919);
        [Translatable]
        public string ChartLegend = wb.hab("", 61881);
        [Translatable]
        public string ChartHint = wb.hab("", 58737);
        [Translatable]
        public string ChartSettings = wb.hab("", 62119);
        [Translatable]
        public string NeedAuthentication = wb.hab("", 60733);
        [Translatable]
        public string IncludeMapProviders = wb.hab("", 59622);
        [Translatable]
        public string IncludeFont = wb.hab("", 57956);
        [Translatable]
        public string RunUnderUser = wb.hab("", 59561);
        /// <summary>
        /// ShowMode is followed by one field per mode: None, Window and Toolbar. Each is
        /// initialized independently, so adding a mode means adding a field with its own call.
        /// </summary>
        [Translatable]
        public string ShowMode = wb.hab("", 58854);
        [Translatable]
        public string ShowModeNone = wb.hab("", 62366);
        [Translatable]
        public string ShowModeWindow = wb.hab("", 62017);
        [Translatable]
        public string ShowModeToolbar = wb.hab("", 59289);

        /// <summary>
        /// The Period fields come in families by name. There is a user-defined entry, a SinceStart
        /// family (Hour, Day, Week, Decade, Month, Quart), a Last family (15min, 30min, Hour, Day,
        /// Week, Month) and a Prev family (Hour, Day, Week, Month, Decade, Quart). The Last family
        /// has no Decade or Quart member. Each field is computed separately at construction.
        /// </summary>
        [Translatable]
        public string PeriodUserDefined = wb.hab("", 61783);
        [Translatable]
        public string PeriodSinceStartHour = wb.hab("", 60307);
        [Translatable]
        public string PeriodSinceStartDay = wb.hab("", 62666);
        [Translatable]
        public string PeriodSinceStartWeek = wb.hab("", 57780);
        [Translatable]
        public string PeriodSinceStartDecade = wb.hab("", 58778);
        [Translatable]
        public string PeriodSinceStartMonth = wb.hab("", 61631);
        [Translatable]
        public string PeriodSinceStartQuart = wb.hab("", 61386);
        [Translatable]
        public string PeriodLast15min = wb.hab("", 62461);
        [Translatable]
        public string PeriodLast30min = wb.hab("", 57618);
        [Translatable]
        public string PeriodLastHour = wb.hab("", 60834);
        [Translatable]
        public string PeriodLastDay = wb.hab("", 58226);
        [Translatable]
        public string PeriodLastWeek = wb.hab("", 61813);
        [Translatable]
        public string PeriodLastMonth = wb.hab("", 59434);
        [Translatable]
        public string PeriodPrevHour = wb.hab("", 61707);
        [Translatable]
        public string PeriodPrevDay = wb.hab("", 59428);
        [Translatable]
        public string PeriodPrevWeek = wb.hab("", 61099);
        [Translatable]
        public string PeriodPrevMonth = wb.hab("", 58185);
        [Translatable]
        public string PeriodPrevDecade = wb.hab("", 60264);
        [Translatable]
        public string PeriodPrevQuart = wb.hab("", 62922);

        /// <summary>
        /// FromDate, UntilDate and the two validity messages after them are plain strings. This
        /// class performs no date parsing or checking of its own.
        /// </summary>
        [Translatable]
        public string FromDate = wb.hab("", 60960);
        [Translatable]
        public string UntilDate = wb.hab("", 60281);
        [Translatable]
        public string DateIncorrect = wb.hab("", 60435);
        [Translatable]
        public string PeriodDatesIncorrect = wb.hab("", 63683);
        [Translatable]
        public string PeriodChanged = wb.hab("", 62445);

        [Translatable]
        public string LicenseHostHeader = wb.hab("", 60694);

        [Translatable]
        public string Waiting = wb.hab("", 61141);
        [Translatable]
        public string Ago = wb.hab("", 59677);
        [Translatable]
        public string KMH = wb.hab("", 61018);

        [Translatable]
        public string Speed = wb.hab("", 62566);

        [Translatable]
        public string Stopped = wb.hab("", 63715);
        [Translatable]
        public string NoAddress = wb.hab("", 62276);
        [Translatable]
        public string NoSMS = wb.hab("", 63605);
        [Translatable]
        public string ComputeResultOutOfMemory = wb.hab("", 60810);
        [Translatable]
        public string ComputeResultNoSeral = wb.hab("", 60356);
        [Translatable]
        public string ComputeResultNoDataForPeriod = wb.hab("", 57984);
        [Translatable]
        public string ComputeResultChooseGeoFences = wb.hab("", 61172);
        [Translatable]
        public string ComputeResultSetImplement = wb.hab("", 59091);
        [Translatable]
        public string ComputeResultSetAreaOptions = wb.hab("", 60748);
        [Translatable]
        public string ComputeResultEmptyTrips = wb.hab("", 62504);
        [Translatable]
        public string Delete = wb.hab("", 58693);
        [Translatable]
        public string OK = wb.hab("", 59408);
        [Translatable]
        public string Cancel = wb.hab("", 62005);
        [Translatable]
        public string NoData = wb.hab("", 63515);

        [Translatable]
        public string RestrictionOn = wb.hab("", 61879);
        [Translatable]
        public string Data = wb.hab("", 63181);
        [Translatable]
        public string Unnamed = wb.hab("", 58756);
        /// <summary>
        /// The four FMT_ fields are ordinary string fields like the rest. Nothing in this class
        /// validates their content, so a consumer receives exactly what the initializer produced.
        /// </summary>
        [Translatable]
        public string FMT_DateTime = wb.hab("", 59209);
        [Translatable]
        public string FMT_Date = wb.hab("", 60755);
        [Translatable]
        public string FMT_Time = wb.hab("", 60633);
        [Translatable]
        public string FMT_TimeLong = wb.hab("", 58130);
        [Translatable]
        public string ShortHours = wb.hab("", 63073);
        [Translatable]
        public string ShortSeconds = wb.hab("", 60461);
        [Translatable]
        public string ShortMonth = wb.hab("", 63494);
        [Translatable]
        public string ShortWeek = wb.hab("", 62032);
        [Translatable]
        public string ShortYear = wb.hab("", 60119);
        [Translatable]
        public string ShortYear2 = wb.hab("", 57548);
        [Translatable]
        public string Seconds = wb.hab("", 63655);
        [Translatable]
        public string KM = wb.hab("", 57954);
        [Translatable]
        public string ShortMeters = wb.hab("", 60391);
        [Translatable]
        public string ShortDay = wb.hab("", 59430);
        [Translatable]
        public string Today = wb.hab("", 60292);
        [Translatable]
        public string Tomorrow = wb.hab("", 59351);
        [Translatable]
        public string Yesterday = wb.hab("", 62221);
        [Translatable]
        public string Chars = wb.hab("", 61673);
        /// <summary>
        /// The five Cache fields share a prefix only. Each has its own call and can be reassigned
        /// independently on any instance.
        /// </summary>
        [Translatable]
        public string CacheStatuses = wb.hab("", 60130);
        [Translatable]
        public string CacheCarNodes = wb.hab("", 62335);
        [Translatable]
        public string CacheGeoNodes = wb.hab("", 63692);
        [Translatable]
        public string CacheTrack = wb.hab("", 58608);
        [Translatable]
        public string CacheLastPosition = wb.hab("", 57639);
        [Translatable]
        public string Date = wb.hab("", 58341);
        [Translatable]
        public string Time = wb.hab("", 61465);
        [Translatable]
        public string Info = wb.hab("", 60585);
        [Translatable]
        public string Trips = wb.hab("", 62781);
        [Translatable]
        public string TripDivisor = wb.hab("", 63674);
        [Translatable]
        public string ButtonPrint = wb.hab("", 63695);
        [Translatable]
        public string ButtonColumns = wb.hab("", 58339);
        [Translatable]
        public string MobileAppColumns = wb.hab("", 59525);
        [Translatable]
        public string MRules = wb.hab("", 63523);
        [Translatable]
        public string DDDFiles = wb.hab("", 63139);
        [Translatable]
        public string MRulesHint = wb.hab("", 58553);
        [Translatable]
        public string Orgs = wb.hab("", 59140);
        [Translatable]
        public string Player = wb.hab("", 57601);
        [Translatable]
        public string Roles = wb.hab("", 60184);
        [Translatable]
        public string Users = wb.hab("", 58808);
        [Translatable]
        public string Track = wb.hab("", 63633);
        [Translatable]
        public string MultiTrack = wb.hab("", 58131);
        [Translatable]
        public string GeoObjects = wb.hab("", 63396);
        [Translatable]
        public string Drivers = wb.hab("", 61448);
        [Translatable]
        public string Implements = wb.hab("", 63137);
        [Translatable]
        public string Options = wb.hab("", 57635);
        [Translatable]
        public string Objects = wb.hab("", 62536);
        [Translatable]
        public string Groups = wb.hab("", 59875);
        [Translatable]
        public string Messages = wb.hab("", 61322);
        [Translatable]
        public string Charts = wb.hab("", 62304);
        [Translatable]
        public string Reports = wb.hab("", 60967);
        [Translatable]
        public string ReportsFast = wb.hab("", 57385);
        [Translatable]
        public string ReportsSchedule = wb.hab("", 60247);
        [Translatable]
        public string TRules = wb.hab("", 59584);
        [Translatable]
        public string Edit = wb.hab("", 61468);
        [Translatable]
        public string Copy = wb.hab("", 59018);
        [Translatable]
        public string Paste = wb.hab("", 59559);
        [Translatable]
        public string History = wb.hab("", 59108);
        [Translatable]
        public string DeviceNo = wb.hab("", 62583);
        [Translatable]
        public string DeviceName = wb.hab("", 61248);
        [Translatable]
        public string Search = wb.hab("", 57885);
        [Translatable]
        public string NothingFound = wb.hab("", 62567);
        [Translatable]
        public string Refresh = wb.hab("", 57550);
        [Translatable]
        public string Message = wb.hab("", 63322);
        [Translatable]
        public string Confirmation = wb.hab("", 57993);
        [Translatable]
        public string Backlayer = wb.hab("", 63509);
        [Translatable]
        public string PropertyCard = wb.hab("", 61520);
        [Translatable]
        public string Property = wb.hab("", 62025);
        [Translatable]
        public string Group = wb.hab("", 58514);
        [Translatable]
        public string PropagateConfiguration = wb.hab("", 60414);
        [Translatable]
        public string Help = wb.hab("", 62717);
        [Translatable]
        public string AutoHelp = wb.hab("", 61626);
        [Translatable]
        public string SelectOrg = wb.hab("", 59095);
        [Translatable]
        public string Error = wb.hab("", 63583);
        [Translatable]
        public string ContactToAdmin = wb.hab("", 62656);

        /// <summary>
        /// These four fields lack the Translatable attribute that their neighbours carry. Any
        /// reflection-based lookup that selects members by that attribute leaves them out, while
        /// code reading the fields directly still sees their values.
        /// </summary>
        public string ErrorController = wb.hab("", 61737);
        public string ErrorAction = wb.hab("", 59407);
        public string ErrorStackTrace = wb.hab("", 59922);
        public string ErrorText = wb.hab("", 61631);

        [Translatable]
        public string Version = wb.hab("", 61068);
        [Translatable]
        public string ConfigShort = wb.hab("", 58251);
        [Translatable]
        public string Own = wb.hab("", 57574);
        /// <summary>
        /// Passes the same integer as Edit, so both fields receive the results of identical calls.
        /// Changing the number here changes EditShort alone.
        /// </summary>
        [Translatable]
        public string EditShort = wb.hab("", 61468);

        /// <summary>
        /// TypePoint, TypeTrack and TypePolygon form a three-member family. TypePointShort,
        /// declared further down, belongs to it by name.
        /// </summary>
        [Translatable]
        public string TypePoint = wb.hab("", 58686);
        /// <summary>
        /// Passes the same integer as Track, so the two fields are built from identical calls.
        /// Editing either number splits them.
        /// </summary>
        [Translatable]
        public string TypeTrack = wb.hab("", 63633);
        [Translatable]
        public string TypePolygon = wb.hab("", 60710);

        [Translatable]
        public string GeoPolygons = wb.hab("", 61915);
        [Translatable]
        public string GeoClustering = wb.hab("", 58793);
        [Translatable]
        public string CarClustering = wb.hab("", 59689);
        [Translatable]
        public string GeoIcons = wb.hab("", 59633);
        [Translatable]
        public string GeoCaptions = wb.hab("", 58457);

        [Translatable]
        public string TrackArrow = wb.hab("", 59741);
        [Translatable]
        public string TrackPoints = wb.hab("", 61156);
        [Translatable]
        public string MarkerLabels = wb.hab("", 59665);
        [Translatable]
        public string Markers = wb.hab("", 57686);

        [Translatable]
        public string Statuses = wb.hab("", 63687);
        [Translatable]
        public string StatusesShow = wb.hab("", 63366);

        [Translatable]
        public string Properties = wb.hab("", 57651);
        [Translatable]
        public string StatusesEditor = wb.hab("", 61943);

        [Translatable]
        public string SkipStops = wb.hab("", 57622);

        [Translatable]
        public string TrackLine = wb.hab("", 61524);

        [Translatable]
        public string TypePointShort = wb.hab("", 57973);

        [Translatable]
        public string MeasureDistance = wb.hab("", 63384);
        [Translatable]
        public string MapMeasureHint = wb.hab("", 59800);
        [Translatable]
        public string DistanceFrom = wb.hab("", 60851);
        [Translatable]
        public string DistanceTo = wb.hab("", 61122);

        [Translatable]
        public string MinDuration = wb.hab("", 61565);

        [Translatable]
        public string ShowFilter = wb.hab("", 62384);
        [Translatable]
        public string Distance = wb.hab("", 61653);
        [Translatable]
        public string Items = wb.hab("", 59337);
        [Translatable]
        public string HideOffState = wb.hab("", 58804);

        [Translatable]
        public string From = wb.hab("", 58177);
        [Translatable]
        public string To = wb.hab("", 60028);
        [Translatable]
        public string Begin = wb.hab("", 58676);
        [Translatable]
        public string End = wb.hab("", 62847);
        [Translatable]
        public string Duration = wb.hab("", 63541);

        [Translatable]
        public string CantDrop = wb.hab("", 59973);

        /// <summary>
        /// The four Player fields cover moving to the start, going, stopping and moving to the end.
        /// They are independent fields, so reordering them here only changes the order in which
        /// their calls run.
        /// </summary>
        [Translatable]
        public string PlayerToStart = wb.hab("", 60661);
        [Translatable]
        public string PlayerGo = wb.hab("", 61966);
        [Translatable]
        public string PlayerStop = wb.hab("", 60916);
        [Translatable]
        public string PlayerToEnd = wb.hab("", 61560);

        [Translatable]
        public string ShowAll = wb.hab("", 63104);
        [Translatable]
        public string All = wb.hab("", 58581);

        [Translatable]
        public string LastUpdated = wb.hab("", 59541);

        [Translatable]
        public string TotalItems = wb.hab("", 61491);

        [Translatable]
        public string NoSettingsFound = wb.hab("", 58444);
        [Translatable]
        public string LastUsed = wb.hab("", 57938);
        [Translatable]
        public string LastCoords = wb.hab("", 58849);
        [Translatable]
        public string Coords = wb.hab("", 62672);
        [Translatable]
        public string LastData = wb.hab("", 58871);

        [Translatable]
        public string HA = wb.hab("", 60973);

        [Translatable]
        public string GridIsModal = wb.hab("", 60699);
        [Translatable]
        public string GridIsImportant = wb.hab("", 62228);
        /// <summary>
        /// Uses the same integer as Users. GridUsersCount and Users are therefore produced by
        /// identical calls unless one is given a different number.
        /// </summary>
        [Translatable]
        public string GridUsersCount = wb.hab("", 58808);
        /// <summary>
        /// Uses the same integer as Orgs. The same pairing rule as GridUsersCount applies.
        /// </summary>
        [Translatable]
        public string GridOrgsCount = wb.hab("", 59140);

        [Translatable]
        public string Create = wb.hab("", 61497);
        [Translatable]
        public string Update = wb.hab("", 58943);
        [Translatable]
        public string Append = wb.hab("", 60772);
        [Translatable]
        public string ChangeAppData = wb.hab("", 61993);
        [Translatable]
        public string DeleteRule = wb.hab("", 63198);
        [Translatable]
        public string Save = wb.hab("", 62319);
        [Translatable]
        public string Rule = wb.hab("", 62967);
        [Translatable]
        public string GeoObject = wb.hab("", 61633);
        [Translatable]
        public string Notify = wb.hab("", 59551);
        [Translatable]
        public string On = wb.hab("", 57614);
        [Translatable]
        public string Off = wb.hab("", 59967);
        [Translatable]
        public string DeviceCount = wb.hab("", 59808);
        [Translatable]
        public string Stops = wb.hab("", 62745);

        [Translatable]
        public string GeoSearch = wb.hab("", 59182);
        [Translatable]
        public string GeoSearchError = wb.hab("", 59729);
        [Translatable]
        public string FieldRequired = wb.hab("", 60311);


        [Translatable]
        public string DragAndDrop = wb.hab("", 60735);
        [Translatable]
        public string ShowPanelTitleBar = wb.hab("", 58856);
        [Translatable]
        public string CondensedFont = wb.hab("", 60208);
        [Translatable]
        public string BigFont = wb.hab("", 57609);
        [Translatable]
        public string Icon = wb.hab("", 61610);
        [Translatable]
        public string IconGroup = wb.hab("", 63258);

        [Translatable]
        public string ObjectCount = wb.hab("", 60656);
        [Translatable]
        public string Object = wb.hab("", 58870);
        [Translatable]
        public string TurnOn = wb.hab("", 61510);
        [Translatable]
        public string TurnOff = wb.hab("", 58746);
        [Translatable]
        public string ChangeState = wb.hab("", 59537);
        [Translatable]
        public string ChangeStateByAnotherRule = wb.hab("", 63204);
        [Translatable]
        public string ChangeStateOfAnotherRule = wb.hab("", 58634);
        [Translatable]
        public string Flags = wb.hab("", 63597);
        [Translatable]
        public string ScheduleEnabled = wb.hab("", 59332);
        [Translatable]
        public string ValidFrom = wb.hab("", 61045);
        [Translatable]
        public string ValidTo = wb.hab("", 61122);
        [Translatable]
        public string MessageText = wb.hab("", 61708);
        [Translatable]
        public string IsImportant = wb.hab("", 59488);
        [Translatable]
        public string IsModal = wb.hab("", 58033);
        [Translatable]
        public string ID = wb.hab("", 60459);
        [Translatable]
        public string Description = wb.hab("", 62401);
        [Translatable]
        public string TripStart = wb.hab("", 58639);
        [Translatable]
        public string TripEnd = wb.hab("", 62049);
        [Translatable]
        public string Stages = wb.hab("", 60463);
        [Translatable]
        public string Back = wb.hab("", 63361);
        [Translatable]
        public string Lock = wb.hab("", 60680);
        [Translatable]
        public string ResetLayout = wb.hab("", 61301);
        [Translatable]
        public string ByDefault = wb.hab("", 58596);
        [Translatable]
        public string Desktop = wb.hab("", 58673);

        [Translatable]
        public string FileLength = wb.hab("", 57607);
        [Translatable]
        public string Length = wb.hab("", 60794);
        [Translatable]
        public string Thumbnail = wb.hab("", 57734);
        [Translatable]
        public string PhotoFiles = wb.hab("", 62009);
        [Translatable]
        public string Camera = wb.hab("", 58143);

        [Translatable]
        public string DeleteItemFromListConfirm = wb.hab("", 59705);
        [Translatable]
        public string DeleteItemMulti = wb.hab("", 58089);
        [Translatable]
        public string CurrentUser = wb.hab("", 59426);
        [Translatable]
        public string SaveAs = wb.hab("", 59112);
        [Translatable]
        public string SavedTo = wb.hab("", 61568);
        [Translatable]
        public string SaveLayoutTo = wb.hab("", 58299);
        [Translatable]
        public string SetAsDefaultLayout = wb.hab("", 59064);
        [Translatable]
        public string ClearUsersLayout = wb.hab("", 61364);
        [Translatable]
        public string CopyTreeViewSettings = wb.hab("", 59474);
        [Translatable]
        public string State = wb.hab("", 62156);
        [Translatable]
        public string ListEdit = wb.hab("", 59235);
        [Translatable]
        public string Other = wb.hab("", 63607);
        [Translatable]
        public string Cache = wb.hab("", 61035);
        [Translatable]
        public string Optimization = wb.hab("", 59143);

        [Translatable]
        public string SaveFailed = wb.hab("", 59372);
        [Translatable]
        public string NoTrackCreated = wb.hab("", 58984);
        [Translatable]
        public string SaveSettings = wb.hab("", 62318);
        [Translatable]
        public string Set = wb.hab("", 59859);
        [Translatable]
        public string ChangesCancelled = wb.hab("", 61209);
        [Translatable]
        public string ChangesNotSaved = wb.hab("", 63649);
        [Translatable]
        public string UserHasRightCreate = wb.hab("", 61385);
        [Translatable]
        public string ObjectRename = wb.hab("", 59465);
        [Translatable]
        public string ObjectAdded = wb.hab("", 58224);
        [Translatable]
        public string ObjectRemoved = wb.hab("", 60683);
        [Translatable]
        public string ObjectMoved = wb.hab("", 63187);
        [Translatable]
        public string ObjectRenamed = wb.hab("", 62175);
        [Translatable]
        public string ObjectImported = wb.hab("", 59436);
        [Translatable]
        public string ObjectsImported = wb.hab("", 57646);
        [Translatable]
        public string ObjectCantAdd = wb.hab("", 57814);

        [Translatable]
        public string NewVersionDetected = wb.hab("", 62600);
        [Translatable]
        public string AutoUpdate = wb.hab("", 63547);
        [Translatable]
        public string Open = wb.hab("", 61728);
        [Translatable]
        public string UITemplates = wb.hab("", 61689);
        [Translatable]
        public string LastChanged = wb.hab("", 57854);
        [Translatable]
        public string Summary = wb.hab("", 62052);
        [Translatable]
        public string Area = wb.hab("", 63454);
        [Translatable]
        public string Areas = wb.hab("", 61096);
        [Translatable]
        public string Move = wb.hab("", 58070);
        [Translatable]
        public string Yes = wb.hab("", 58069);
        [Translatable]
        public string No = wb.hab("", 60320);
        [Translatable]
        public string Successfull = wb.hab("", 61483);
        [Translatable]
        public string InvalidFile = wb.hab("", 60183);
        [Translatable]
        public string NoFiles = wb.hab("", 57864);
        [Translatable]
        public string NoValidFiles = wb.hab("", 61804);
        [Translatable]
        public string InvalidObjectType = wb.hab("", 62495);
        [Translatable]
        public string CantFindObject = wb.hab("", 60042);
        [Translatable]
        public string CantFindOrg = wb.hab("", 63104);
        [Translatable]
        public string CantFindGroup = wb.hab("", 61905);

        [Translatable]
        public string Add = wb.hab("", 58284);
        [Translatable]
        public string Remove = wb.hab("", 61178);

        [Translatable]
        public string AddGroup = wb.hab("", 62233);
        [Translatable]
        public string AddObjectAsLink = wb.hab("", 61758);

        [Translatable]
        public string Import = wb.hab("", 60997);
        [Translatable]
        public string Export = wb.hab("", 62782);

        [Translatable]
        public string ExportToFile = wb.hab("", 59369);
        [Translatable]
        public string ImportFromAGServer = wb.hab("", 59359);
        [Translatable]
        public string LocationHome = wb.hab("", 59758);
        /// <summary>
        /// Shares its integer with CurrentLocationCaption, so the two fields come from identical
        /// calls.
        /// </summary>
        [Translatable]
        public string LocationCurrent = wb.hab("", 58116);

        [Translatable]
        public string ZoomMessage = wb.hab("", 57828);

        [Translatable]
        public string Warning = wb.hab("", 58718);

        [Translatable]
        public string CarListCantDelete = wb.hab("", 62658);

        [Translatable]
        public string CantDragDrop = wb.hab("", 58577);
        [Translatable]
        public string CantRenameObject = wb.hab("", 60961);
        [Translatable]
        public string CantDeleteObject = wb.hab("", 60753);

        [Translatable]
        public string New = wb.hab("", 60646);

        [Translatable]
        public string Columns = wb.hab("", 60743);

        [Translatable]
        public string ValueFirst = wb.hab("", 60690);
        [Translatable]
        public string ValueLast = wb.hab("", 60269);
        [Translatable]
        public string ValueDiff = wb.hab("", 60960);

        [Translatable]
        public string Radius = wb.hab("", 59186);

        [Translatable]
        public string Border = wb.hab("", 59377);
        [Translatable]
        public string Fill = wb.hab("", 59376);
        [Translatable]
        public string Opacity = wb.hab("", 59565);

        [Translatable]
        public string LayerOpacity = wb.hab("", 59356);

        [Translatable]
        public string Color = wb.hab("", 58305);

        [Translatable]
        public string Perimeter = wb.hab("", 61048);

        [Translatable]
        public string Journal = wb.hab("", 62334);
        [Translatable]
        public string Journals = wb.hab("", 59053);
        [Translatable]
        public string FillColor = wb.hab("", 62926);
        [Translatable]
        public string LineColor = wb.hab("", 60364);
        [Translatable]
        public string Width = wb.hab("", 60655);

        [Translatable]
        public string Example = wb.hab("", 58157);
        [Translatable]
        public string UpdatePeriod = wb.hab("", 58723);

        [Translatable]
        public string DefaultStyles = wb.hab("", 57590);
        [Translatable]
        public string ForceStyles = wb.hab("", 60492);

        [Translatable]
        public string ShowHint = wb.hab("", 61078);
        [Translatable]
        public string DeleteSourceQuery = wb.hab("", 61101);
        [Translatable]
        public string ExternalDatasources = wb.hab("", 58330);
        [Translatable]
        public string Tokens = wb.hab("", 62359);

        [Translatable]
        public string Type = wb.hab("", 63130);
        [Translatable]
        public string Styling = wb.hab("", 57460);

        [Translatable]
        public string CantLoadDatasource = wb.hab("", 60091);

        [Translatable]
        public string CarList = wb.hab("", 58890);
        [Translatable]
        public string SentTo = wb.hab("", 60858);
        [Translatable]
        public string SendTo = wb.hab("", 59158);
        [Translatable]
        public string Apply = wb.hab("", 58464);
        [Translatable]
        public string SendMailTo = wb.hab("", 61896);
        [Translatable]
        public string EditTemplate = wb.hab("", 60296);
        [Translatable]
        public string TestMail = wb.hab("", 61045);

        [Translatable]
        public string GeoObjectsFiltering = wb.hab("", 61069);
        [Translatable]
        public string GeoObjectsFilteringHint = wb.hab("", 61882);
        [Translatable]
        public string GeoObjectsShow = wb.hab("", 60308);
        [Translatable]
        public string GeoObjectsShowHint = wb.hab("", 62978);
        [Translatable]
        public string IncludeSubgroups = wb.hab("", 61740);

        [Translatable]
        public string ForUser = wb.hab("", 58442);
        [Translatable]
        public string MakeLink = wb.hab("", 62198);
        [Translatable]
        public string TokenLink = wb.hab("", 61945);
        [Translatable]
        public string ClickToCopy = wb.hab("", 63275);
        [Translatable]
        public string OneTimeLink = wb.hab("", 63691);
        [Translatable]
        public string OneTimeEdit = wb.hab("", 58837);

        [Translatable]
        public string StreetView = wb.hab("", 63482);
        [Translatable]
        public string NoView = wb.hab("", 63712);

        [Translatable]
        public string FixedTimeRangeHint = wb.hab("", 60907);

        [Translatable]
        public string Stage = wb.hab("", 61221);

        [Translatable]
        public string Car = wb.hab("", 60207);
        [Translatable]
        public string Address = wb.hab("", 57797);
        [Translatable]
        public string Note = wb.hab("", 60230);
        [Translatable]
        public string Notes = wb.hab("", 59052);
        [Translatable]
        public string MapNotes = wb.hab("", 61724);
        [Translatable]
        public string MapNotesShow = wb.hab("", 59856);
        [Translatable]
        public string DeleteNote = wb.hab("", 62305);
        [Translatable]
        public string Period = wb.hab("", 60271);

        [Translatable]
        public string ClearPlanQuery = wb.hab("", 57525);
        [Translatable]
        public string ClearStateQuery = wb.hab("", 58998);
        [Translatable]
        public string AffectedDevices = wb.hab("", 59053);
        [Translatable]
        public string Preview = wb.hab("", 58765);
        [Translatable]
        public string Template = wb.hab("", 59663);

        [Translatable]
        public string AddNewSplitter = wb.hab("", 59211);
        [Translatable]
        public string AddNewRecord = wb.hab("", 62345);
        [Translatable]
        public string FillDefaultValues = wb.hab("", 62450);
        [Translatable]
        public string ShiftUp = wb.hab("", 58240);
        [Translatable]
        public string ShiftDown = wb.hab("", 58011);
        [Translatable]
        public string CopyToOrg = wb.hab("", 63184);

        /// <summary>
        /// The B-prefixed fields form one block. BEnabled and BDisabled each have a Count partner
        /// declared right after them; the other members stand alone.
        /// </summary>
        [Translatable]
        public string BOrganizationID = wb.hab("", 62702);
        [Translatable]
        public string BOrganizationName = wb.hab("", 59142);
        [Translatable]
        public string BCurrentUTCDate = wb.hab("", 58431);
        [Translatable]
        public string BCurrentUTCTime = wb.hab("", 62304);
        [Translatable]
        public string BCurrentLocalDate = wb.hab("", 63578);
        [Translatable]
        public string BCurrentLocalTime = wb.hab("", 63104);
        [Translatable]
        public string BThresholdCredit = wb.hab("", 58883);
        [Translatable]
        public string BThresholdWarning = wb.hab("", 62874);
        [Translatable]
        public string BBalance = wb.hab("", 61557);
        [Translatable]
        public string BEnabled = wb.hab("", 61737);
        [Translatable]
        public string BEnabledCount = wb.hab("", 62168);
        [Translatable]
        public string BDisabled = wb.hab("", 57478);
        [Translatable]
        public string BDisabledCount = wb.hab("", 62359);
        [Translatable]
        public string BByPlans = wb.hab("", 63574);
        [Translatable]
        public string BUsers = wb.hab("", 63126);

        /// <summary>
        /// Two TreeMode fields (Tree, List) and two TreeTemplate fields (List, Detailed) are
        /// declared together. The two pairs are separate families despite sharing the word List.
        /// </summary>
        [Translatable]
        public string TreeModeTree = wb.hab("", 58230);
        [Translatable]
        public string TreeModeList = wb.hab("", 62669);
        [Translatable]
        public string TreeTemplateList = wb.hab("", 62788);
        [Translatable]
        public string TreeTemplateDetailed = wb.hab("", 57741);

        [Translatable]
        public string SpeedMax = wb.hab("", 62680);

        [Translatable]
        public string Events = wb.hab("", 63692);

        [Translatable]
        public string ClickOnMap = wb.hab("", 61514);
        [Translatable]
        public string FindLocation = wb.hab("", 63222);
        [Translatable]
        public string StartSearch = wb.hab("", 63516);
        [Translatable]
        public string StopSearch = wb.hab("", 61474);
        [Translatable]
        public string ClickOnMapRequired = wb.hab("", 61781);
        /// <summary>
        /// The Finder fields name four outcomes: Started, Completed, CompletedFound and Aborted.
        /// Each is a standalone string with no state connecting them inside this class.
        /// </summary>
        [Translatable]
        public string FinderStarted = wb.hab("", 58335);
        [Translatable]
        public string FinderCompleted = wb.hab("", 57549);
        [Translatable]
        public string FinderCompletedFound = wb.hab("", 58193);
        [Translatable]
        public string FinderAborted = wb.hab("", 63486);

        [Translatable]
        public string Finder = wb.hab("", 62140);
        [Translatable]
        public string MapRotate = wb.hab("", 60563);
        [Translatable]
        public string SourceOn = wb.hab("", 57503);
        [Translatable]
        public string SourceOff = wb.hab("", 62110);
        [Translatable]
        public string SourceListChanged = wb.hab("", 63473);
        [Translatable]
        public string MapListChanged = wb.hab("", 58734);
        [Translatable]
        public string FullscreenExit = wb.hab("", 61094);

        [Translatable]
        public string PublicAccess = wb.hab("", 63486);

        [Translatable]
        public string ModeList = wb.hab("", 62201);
        [Translatable]
        public string ModeThumbs = wb.hab("", 60857);
        [Translatable]
        public string DownloadFiles = wb.hab("", 60712);
        [Translatable]
        public string Download = wb.hab("", 62800);
        [Translatable]
        public string DefaultLang = wb.hab("", 63228);
        [Translatable]
        public string Language = wb.hab("", 61437);
        [Translatable]
        public string DeleteToken = wb.hab("", 58298);
        [Translatable]
        public string DeleteTokenMulti = wb.hab("", 63256);
        [Translatable]
        public string SetForGroup = wb.hab("", 58465);
        [Translatable]
        public string SetForChilds = wb.hab("", 63566);
        [Translatable]
        public string TokenCars = wb.hab("", 60397);
        [Translatable]
        public string TokenGroups = wb.hab("", 63108);
        [Translatable]
        public string HideCarsWithoutData = wb.hab("", 58061);

        [Translatable]
        public string RouteTitle = wb.hab("", 60026);
        [Translatable]
        public string RouteHint = wb.hab("", 61731);
        [Translatable]
        public string RouteError = wb.hab("", 59053);

        /// <summary>
        /// Passes the same integer as Width, so ColumnWidth and Width come from identical calls.
        /// </summary>
        [Translatable]
        public string ColumnWidth = wb.hab("", 60655);

        [Translatable]
        public string NoInformation = wb.hab("", 62600);
        [Translatable]
        public string NoSummary = wb.hab("", 59307);

        [Translatable]
        public string HintSettings = wb.hab("", 60277);
        [Translatable]
        public string AllFinalParams = wb.hab("", 60334);
        [Translatable]
        public string AllTabularParams = wb.hab("", 57405);
        [Translatable]
        public string MessagesForAll = wb.hab("", 59231);

        [Translatable]
        public string UseGroupSettings = wb.hab("", 60684);

        [Translatable]
        public string RedirectHost = wb.hab("", 62564);
        [Translatable]
        public string WithoutSchema = wb.hab("", 57437);
        [Translatable]
        public string DocOwner = wb.hab("", 58602);

        [Translatable]
        public string NoConfiguration = wb.hab("", 59075);
        [Translatable]
        public string NoCars = wb.hab("", 61244);

        [Translatable]
        public string RefreshDataFromService = wb.hab("", 60085);
        [Translatable]
        public string DataLoaded = wb.hab("", 61894);
        [Translatable]
        public string DataLoadStarting = wb.hab("", 60993);
        [Translatable]
        public string Paid = wb.hab("", 57908);

        [Translatable]
        public string IfLastDataFromDevice = wb.hab("", 62386);
        [Translatable]
        public string CarStateColors = wb.hab("", 63624);
        [Translatable]
        public string Else = wb.hab("", 58585);
        [Translatable]
        public string ExternalServices = wb.hab("", 62698);

        [Translatable]
        public string MoveToGroup = wb.hab("", 58372);

        /// <summary>
        /// CursorSize is followed by one field per size: Small, Medium and Large. A new size needs
        /// its own field and call.
        /// </summary>
        [Translatable]
        public string CursorSize = wb.hab("", 58205);
        [Translatable]
        public string CursorSizeSmall = wb.hab("", 63447);
        [Translatable]
        public string CursorSizeMedium = wb.hab("", 61798);
        [Translatable]
        public string CursorSizeLarge = wb.hab("", 62531);

        /// <summary>
        /// The five VirtualTree fields cover assignment, editing, deletion, switching off and a
        /// deletion confirmation. All are independent initializers.
        /// </summary>
        [Translatable]
        public string VirtualTreeAssigned = wb.hab("", 61082);
        [Translatable]
        public string VirtualTreeEdit = wb.hab("", 58550);
        [Translatable]
        public string VirtualTreeDelete = wb.hab("", 59029);
        [Translatable]
        public string VirtualTreeOff = wb.hab("", 60815);
        [Translatable]
        public string VirtualTreeDeleteConfirmation = wb.hab("", 61741);

        [Translatable]
        public string DateOfFine = wb.hab("", 59536);
        [Translatable]
        public string DateOfViolation = wb.hab("", 57413);
        [Translatable]
        public string PlaceOfViolation = wb.hab("", 61650);
        [Translatable]
        public string CutTrackBefore = wb.hab("", 59615);
        [Translatable]
        public string CutTrackAfter = wb.hab("", 59187);

        [Translatable]
        public string ShowOnlyWithData = wb.hab("", 59385);
        [Translatable]
        public string UseOrgSelectPage = wb.hab("", 61938);
        [Translatable]
        public string Geofences = wb.hab("", 60707);

        /// <summary>
        /// Most W fields come in pairs of a base field and a Caption field: Clouds, Precipitation,
        /// Rain, Snow, Temperature, Wind and Pressure. The last four W fields, WindDirections,
        /// Isobar, Weather and Windrose, have no Caption partner.
        /// </summary>
        [Translatable]
        public string WClouds = wb.hab("", 63291);
        [Translatable]
        public string WCloudsCaption = wb.hab("", 58495);
        [Translatable]
        public string WPrecipitation = wb.hab("", 59470);
        [Translatable]
        public string WPrecipitationCaption = wb.hab("", 63188);
        [Translatable]
        public string WRain = wb.hab("", 60690);
        [Translatable]
        public string WRainCaption = wb.hab("", 61473);
        [Translatable]
        public string WSnow = wb.hab("", 58509);
        [Translatable]
        public string WSnowCaption = wb.hab("", 59820);
        [Translatable]
        public string WTemperature = wb.hab("", 62961);
        [Translatable]
        public string WTemperatureCaption = wb.hab("", 62610);
        [Translatable]
        public string WWind = wb.hab("", 63719);
        [Translatable]
        public string WWindCaption = wb.hab("", 61590);
        [Translatable]
        public string WPressure = wb.hab("", 63459);
        [Translatable]
        public string WPressureCaption = wb.hab("", 61967);
        [Translatable]
        public string WWindDirections = wb.hab("", 59120);
        [Translatable]
        public string WIsobar = wb.hab("", 58108);
        [Translatable]
        public string WWeather = wb.hab("", 60107);
        [Translatable]
        public string WWindrose = wb.hab("", 60679);

        [Translatable]
        public string DayNight = wb.hab("", 61513);

        [Translatable]
        public string YandexEvents = wb.hab("", 63692);

        [Translatable]
        public string Traffic = wb.hab("", 60087);

        [Translatable]
        public string DateFrom = wb.hab("", 62540);
        [Translatable]
        public string DateTo = wb.hab("", 61304);
        [Translatable]
        public string Apps = wb.hab("", 62359);
        [Translatable]
        public string AppVariables = wb.hab("", 61951);
        [Translatable]
        public string DeleteAppConfirm = wb.hab("", 61375);

        [Translatable]
        public string LockFirstColumn = wb.hab("", 60155);

        [Translatable]
        public string SortByLastDataTime = wb.hab("", 60825);
        [Translatable]
        public string SupportTeam = wb.hab("", 57537);
        [Translatable]
        public string MyAccount = wb.hab("", 59840);
        [Translatable]
        public string PropAreaHA = wb.hab("", 63223);
        [Translatable]
        public string PropPerimeterKM = wb.hab("", 62354);
        [Translatable]
        public string Quality = wb.hab("", 62667);
        [Translatable]
        public string Widthm = wb.hab("", 62779);
        [Translatable]
        public string TabularData = wb.hab("", 62019);

        [Translatable]
        public string TripStagesData = wb.hab("", 61003);

        [Translatable]
        public string Sent = wb.hab("", 60985);
        [Translatable]
        public string Send = wb.hab("", 60218);
        [Translatable]
        public string Response = wb.hab("", 63343);
        [Translatable]
        public string ResponseText = wb.hab("", 60516);
        [Translatable]
        public string Command = wb.hab("", 58806);
        [Translatable]
        public string DeleteCommand = wb.hab("", 62044);
        [Translatable]
        public string SendCommandToDevices = wb.hab("", 58768);
        [Translatable]
        public string DeviceCommands = wb.hab("", 59482);
        /// <summary>
        /// The three Status fields are independent strings. This class stores no mapping between
        /// them and any numeric status code.
        /// </summary>
        [Translatable]
        public string StatusFailed = wb.hab("", 62474);
        [Translatable]
        public string StatusTimeout = wb.hab("", 61234);
        [Translatable]
        public string StatusInProgress = wb.hab("", 62912);

        [Translatable]
        public string CollapseAll = wb.hab("", 58563);

        [Translatable]
        public string HintWithMap = wb.hab("", 57654);
        /// <summary>
        /// The Cam fields form the largest family in the class, each with its own call. Adding or
        /// removing one affects only that field and the order in which the remaining initializers
        /// run.
        /// </summary>
        [Translatable]
        public string CamStatic = wb.hab("", 60246);
        [Translatable]
        public string CamTrafficLight = wb.hab("", 60929);
        [Translatable]
        public string CamRedLight = wb.hab("", 58628);
        [Translatable]
        public string CamAverageStart = wb.hab("", 61280);
        [Translatable]
        public string CamAverageEnd = wb.hab("", 60831);
        [Translatable]
        public string CamStrelkaST = wb.hab("", 59431);
        [Translatable]
        public string CamPoliceSpeedControl = wb.hab("", 62107);
        [Translatable]
        public string CamPoliceStopSign = wb.hab("", 58675);
        [Translatable]
        public string CamPoliceCrosswalk = wb.hab("", 59389);
        [Translatable]
        public string CamPoliceOvertaking = wb.hab("", 60461);
        [Translatable]
        public string CamPoliceWrongWay = wb.hab("", 59638);
        [Translatable]
        public string CamCrosswalk = wb.hab("", 57373);
        [Translatable]
        public string CamSpeedLimit = wb.hab("", 57348);
        [Translatable]
        public string CamVideo = wb.hab("", 62130);
        [Translatable]
        public string CamSpeedHump = wb.hab("", 59408);
        [Translatable]
        public string CamRough = wb.hab("", 60529);
        [Translatable]
        public string CamReversal = wb.hab("", 62767);
        [Translatable]
        public string CamCrossing = wb.hab("", 60374);
        [Translatable]
        public string CamOther = wb.hab("", 63389);
        [Translatable]
        public string CamStationary = wb.hab("", 60785);
        [Translatable]
        public string CamStartOfTown = wb.hab("", 59880);
        [Translatable]
        public string CamLaneControl = wb.hab("", 63248);
        [Translatable]
        public string CamRailway = wb.hab("", 57818);
        [Translatable]
        public string CamRailwaySTOP = wb.hab("", 63194);
        [Translatable]
        public string CamFixRadar = wb.hab("", 60004);
        [Translatable]
        public string FocusOnCar = wb.hab("", 63437);
        [Translatable]
        public string ShowStages = wb.hab("", 60755);
        [Translatable]
        public string ShowExternalServices = wb.hab("", 60745);
        [Translatable]
        public string ShowDataSources = wb.hab("", 58216);
        [Translatable]
        public string SelectMap = wb.hab("", 62311);
        [Translatable]
        public string ShowHideTraffic = wb.hab("", 62322);
        [Translatable]
        public string ShowHideWeather = wb.hab("", 59835);
        [Translatable]
        public string AGServer5Empty = wb.hab("", 63215);
        [Translatable]
        public string AGServer5Rejected = wb.hab("", 62500);



        [Translatable]
        public string NewGroup = wb.hab("", 63541);
        [Translatable]
        public string NewObject = wb.hab("", 59134);
        [Translatable]
        public string SerialNumberChanged = wb.hab("", 62082);
        [Translatable]
        public string InvalidPeriod = wb.hab("", 59963);
        [Translatable]
        public string Drag = wb.hab("", 60855);
        [Translatable]
        public string Hue = wb.hab("", 59441);

        [Translatable]
        public string ObjectsCopied = wb.hab("", 61747);

        [Translatable]
        public string SpeedControl = wb.hab("", 59504);

        [Translatable]
        public string AddParameter = wb.hab("", 63244);

        [Translatable]
        public string CopyGroupWithChilds = wb.hab("", 61371);
        [Translatable]
        public string RemoveObjectsFromVT = wb.hab("", 60109);

        [Translatable]
        public string PropertyNameInvalid = wb.hab("", 61100);

        /// <summary>
        /// Uses the same integer as From, so ImportFrom and From come from identical calls.
        /// </summary>
        [Translatable]
        public string ImportFrom = wb.hab("", 58177);
        /// <summary>
        /// Uses the same integer as To, so ExportTo and To come from identical calls.
        /// </summary>
        [Translatable]
        public string ExportTo = wb.hab("", 60028);
        [Translatable]
        public string ExportTrack = wb.hab("", 58264);
        [Translatable]
        public string NoOrgsAllowed = wb.hab("", 60900);
        [Translatable]
        public string Tabular = wb.hab("", 58285);
        [Translatable]
        public string Final = wb.hab("", 59844);

        [Translatable]
        public string PasteError = wb.hab("", 59007);
        [Translatable]
        public string ModuleSettingsChanged = wb.hab("", 62923);
        [Translatable]
        public string ReloadModuleSettings = wb.hab("", 61706);

        [Translatable]
        public string CopiedToClipboard = wb.hab("", 62263);

        [Translatable]
        public string LocalStorageError = wb.hab("", 57776);

        [Translatable]
        public string TwoFAFieldEmpty = wb.hab("", 61433);

        [Translatable]
        public string ShowMessages = wb.hab("", 63003);
        /// <summary>
        /// Shares its integer with Stages, so both fields are built from the same call.
        /// </summary>
        [Translatable]
        public string StagesViewer = wb.hab("", 60463);

        [Translatable]
        public string RemoteURL = wb.hab("", 58378);
        [Translatable]
        public string RemoteURLHint = wb.hab("", 59938);
        [Translatable]
        public string SerialNumber = wb.hab("", 63382);

        [Translatable]
        public string Violations = wb.hab("", 62306);
        [Translatable]
        public string AddNewViolation = wb.hab("", 59766);
        [Translatable]
        public string Beginning = wb.hab("", 58334);
        [Translatable]
        public string TimeForBeginning = wb.hab("", 62147);
        [Translatable]
        public string Ending = wb.hab("", 58548);
        [Translatable]
        public string TimeForEnding = wb.hab("", 58100);
        [Translatable]
        public string Steps = wb.hab("", 59802);
        [Translatable]
        public string TimeForSteps = wb.hab("", 58115);
        [Translatable]
        public string BrowserUnsupported = wb.hab("", 57382);
        /// <summary>
        /// Shares its integer with Copy, so CopyOf and Copy come from identical calls.
        /// </summary>
        [Translatable]
        public string CopyOf = wb.hab("", 59018);

        [Translatable]
        public string MaxMultitracks = wb.hab("", 57477);
        [Translatable]
        public string DisableFullInterface = wb.hab("", 59260);
        [Translatable]
        public string ThickTrack = wb.hab("", 59433);
        [Translatable]
        public string SetStatus = wb.hab("", 60950);
        [Translatable]
        public string SetStatusCompleted = wb.hab("", 61058);
        [Translatable]
        public string NoRecords = wb.hab("", 57499);
        [Translatable]
        public string ShiftMinus = wb.hab("", 63600);

        [Translatable]
        public string Timezone = wb.hab("", 60632);
        [Translatable]
        public string Identifier = wb.hab("", 57453);

        /// <summary>
        /// Default is built by the static initializer, which runs at the latest on first access to
        /// it. Building it runs every instance initializer above once, so the calls happen once for
        /// the shared instance. Each further new Common() repeats all of them. readonly only
        /// prevents replacing this reference; the string fields behind it stay writable and shared.
        /// If any initializer throws while Default is being built, the failure surfaces as a
        /// TypeInitializationException. After that, Common's static members stay unusable for the
        /// rest of the application domain.
        /// </summary>
        public static readonly Common Default = new Common();
    }
}
