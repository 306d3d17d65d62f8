using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
  /// <summary>
  /// Values are powers of two, so they can be combined. FirstVal | DiffVal is 5.
  /// </summary>
  [Flags]
  public enum AddToTotal
  {
    None = 0,
    FirstVal = 1,
    LastVal = 2,
    DiffVal = 4
  }

  public enum ChangesDetectionType
  {
    Off,
    Any,
    Excessive,
    // the same kinds under the names the device configuration import uses
    Disabled = Off,
    // the parameter sheet's detection kinds, in the same order (036 DeviceDataHandlerGrpComOptPrmsPropsSheet.Strings/.SwitchRows)
    ThroughReference = Off, ToolDeviation = Any, SwitchingToArrayOfReference = Excessive,
    LastValue = Off, WindowedTimeout = Any, WindowedCounts = Excessive,
    Standard = Any,
    Extended = Excessive,
    // as 036's tank wizard lists them (in the same order), and its fallback when nothing is chosen
    ByEquipmentDischarge = Off, ByLevelChange = Any, ByRefuelingDischarge = Excessive, DifValue = Off
  }

  public enum CrdFormat
  {
    D,
    DM,
    DMS,
    // as the device data handler's sheets name them
    Degrees = D, DegMin = DM, DegMinSec = DMS
  }

  public enum CreateResult
  {
    Ok,
    Recompiled,
    SyncNeeded,
    Error,
    // the same under the name some callers use
    OK = Ok
  }

  /// <summary>
  /// These are power-of-two values without [Flags]. Combining them works numerically, but ToString
  /// shows numbers for combinations.
  /// </summary>
  public enum DevPrmsOrderedType
  {
    None = 0,
    TabularCrdInd = 1,
    TabularCrdDep = 2,
    TabularTskDep = 4,
    TotalTrip = 8,
    TotalFinal = 16
  }

  /// <summary>
  /// Marks on a device parameter.
  /// </summary>
  [Flags]
  public enum DeviceParameterFlags
  {
    // the parameter holds the index of an address (the final table then looks addresses up)
    IsAddressIndex = 1
  }

  /// <summary>
  /// Whether a parameter is computed for each record (tabular) or once for a trip or the whole period (linear).
  /// </summary>
  public enum DevPrmsTabularType
  {
    Tabular,
    Linear
  }

  public enum DistanceCalculation
  {
    Fast,
    Best,
    // as 036's correction sheet names them (the great-circle formula is the best)
    Haversine = Best, PointsInPrecise = Fast
  }

  /// <summary>
  /// All is 127, which is the sum of the seven day bits, 1 + 2 + ... + 64.
  /// </summary>
  [Flags]
  public enum FDayOfWeek
  {
    None = 0,
    // as 036's geofence fixing sheet names it
    NONE = None,
    Sunday = 1,
    Monday = 2,
    Tuesday = 4,
    Wednesday = 8,
    Thursday = 16,
    Friday = 32,
    Saturday = 64,
    All = 127
  }

  /// <summary>
  /// The functions that the expression descriptions list beside the operators (by name).
  /// </summary>
  public enum FuncName
  {
    ExpConvert
  }

  public enum FuelConsumptionType
  {
    ByConsumption,
    ByDistanceAndMotohours,
    ByMotohours,
    ByMovingTime,
    ByTanks,
    // by the motohours of the second engine
    ByMotohoursSecondEngine,
    // as the engines wizard names them
    Consumption = ByConsumption, DistanceAndMotohours = ByDistanceAndMotohours, Motohours = ByMotohours, MovingTime = ByMovingTime, Tanks = ByTanks
  }

  /// <summary>
  /// There is no 0 member, so a default value is not one of the listed formats.
  /// </summary>
  public enum ImageFileFormat
  {
    BMP = 1,
    GIF = 2,
    PNG = 3,
    // as the device data handler names them
    Bmp = BMP,
    Gif = GIF,
    Png = PNG,
    // the area format sheet's choices: JPEG, and the plain image file (the bitmap)
    JPEG = 4,
    ImageFile = BMP
  }

  public enum InitialValType
  {
    FirstValue,
    Zero,
    // the same under the name the differential parameter uses
    ActualValue = FirstValue
  }

  public enum LevelType
  {
    Level,
    Frequency,
    Counter
  }

  public enum OperatorType
  {
    Logical,
    Math,
    // the task conditions' operators (035's task editor gives its conditions the logical ones) as 036/037's task
    // sheets name them: the beginning, the ending (a group), a violation, the task editor's conditions
    Start = Logical,
    Group = Logical,
    Lambda = Logical,
    And = Logical,
    Or = Logical
  }

  public enum Operators
  {
    AND,
    OR,
    XOR,
    SUM,
    DIFF,
    // the operators of an expression, each described to the user by its name
    UnaryPlus,
    UnaryMinus,
    Multiplication,
    Division,
    Modulo,
    Addition,
    Subtraction,
    NOT,
    BitwiseAND,
    BitwiseExclusiveOR,
    BitwiseOR,
    ShiftLeft,
    ShiftRight,
    Less,
    Greater,
    LessOrEqual,
    GreaterOrEqual,
    Equal,
    NotEqual,
    LogicalNEGATION,
    LogicalAND,
    LogicalOR,
    LogicalXOR,
    ConditionalAND,
    ConditionalOR,
    Conditional,
    AS
  }

  public enum ParamType
  {
    Group,
    Expression,
    BaseParam,
    // a parameter the user chose (the designer takes the user's parameter for it)
    UserChoice,
    // as the device data handler's wizards name them: a base (registry) parameter kept by its field, and an expression
    ReestrParameter = BaseParam,
    Simple = BaseParam,
    INNER = BaseParam,
    CommonExpression = Expression,
    // as 036's wizards name a base parameter (035's twin compares with BaseParam where 036 names Operator)
    Param = BaseParam,
    Operator = BaseParam,
    // as 004's lookups for the web pages name it
    Base = BaseParam
  }

  public enum ParametersAddFilter
  {
    AllButUsing,
    UsingInTrip,
    UsingInFinal
  }

  public enum ParksSearch
  {
    None,
    Fast,
    Best,
    // as 036's correction sheet names them
    Default = None, FirstMatch = Fast, LastMatch = Best
  }

  /// <summary>
  /// What a parameter depends on: the coordinates or not, or a task.
  /// </summary>
  public enum PrmDependency
  {
    Independent,
    Dependent,
    Task
  }

  public enum RecentDataPreviewMode
  {
    FixedPeriod,
    FromTime,
    ByEntriesNumber,
    // the same modes under the names the handler uses: the last hours, and all the entries up to the limits
    LastHours = FixedPeriod,
    AllAvailable = ByEntriesNumber,
    // and under the names of 037's online sheet (its three choices in the same order as 035's sheet)
    FIXED_PERIOD = FixedPeriod,
    FROM_0_TO_FIXED_TIME = FromTime,
    SPECIFIED_PERIOD = ByEntriesNumber
  }

  public enum SpecificType
  {
    SpecificValue,
    DiscreteDerivative,
    WeightedPartition,
    // the same value under the name the distance check uses: the specific value, the one that can be taken per distance
    пробег = SpecificValue
  }

  public enum TaskParameterType
  {
    GeoFence,
    Sensor,
    Numeric,
    // the same under the name the tasks validator uses (it then checks the geofence)
    None = GeoFence,
    // the lists of 037's task editor: geofences, sensors, numeric parameters
    GeoFencesList = GeoFence,
    SensorsList = Sensor,
    NumberList = Numeric
  }

  /// <summary>
  /// The largest unit a duration is written in.
  /// </summary>
  public enum TimeSpanFormatType
  {
    Days,
    Hours,
    Minutes,
    Seconds
  }

  public enum TimeShiftType
  {
    Forward,
    Backward,
    // as 036's parameter sheet names them, in the same order
    NoShift = Forward, ChangeSecond = Backward
  }

  public enum TolerantBackChangeType
  {
    Back,
    Slight,
    // the sign of a tolerated change, as the tank settings keep it
    Positive,
    Negative,
    // the same under the name the level detection uses: a tolerated change taken as it is, not negated
    Undefined = Positive,
    // as 036's tank wizard lists them (any change, or a slight one on a rise or a fall)
    Always = Back, OnLevelIncreasing = Slight, OnLevelLowering = Slight,
    // as 036's parameter sheet names them, in the order of the tank settings' lists
    DeterminePeak = Back, IgnoreNegativeGradient = Slight
  }

  /// <summary>
  /// Each option takes one bit, from bit 0 up to bit 27. The highest, AverageOffDist, is 2^27,
  /// which is 134217728, so the set still fits in an int.
  /// </summary>
  [Flags]
  public enum UsingInTotal
  {
    None = 0,
    MinVal = 1,
    MaxVal = 2,
    MeanVal = 4,
    FirstOnTime = 8,
    FirstOffTime = 16,
    LastOnTime = 32,
    LastOffTime = 64,
    FirstOnDist = 128,
    FirstOffDist = 256,
    LastOnDist = 512,
    LastOffDist = 1024,
    MinOnDur = 2048,
    MaxOnDur = 4096,
    MeanOnDur = 8192,
    MinOffDur = 16384,
    MaxOffDur = 32768,
    MeanOffDur = 65536,
    MinOnDist = 131072,
    MaxOnDist = 262144,
    MeanOnDist = 524288,
    MinOffDist = 1048576,
    MaxOffDist = 2097152,
    MeanOffDist = 4194304,
    AverageVal = 8388608,
    AverageOnDur = 16777216,
    AverageOffDur = 33554432,
    AverageOnDist = 67108864,
    AverageOffDist = 134217728
  }

  /// <summary>Which parameter names a stage: the first or second geofence, the street, or the Platon road.</summary>
  public enum StageNameSource
  {
    GeoFence1,
    GeoFence2,
    Street,
    Platon
  }
}
