/*
 * Holds the data side of a device data handler module. It keeps display strings read from resource
 * classes and lookup tables that tie operator names, report column names and reserved parameter
 * titles to captions or types. It also keeps index-aligned arrays that pair array operations with
 * rounding flags. Static tables are built once when the type is first used and are shared by every
 * instance, while the string and lookup-item fields are filled per instance at construction.
 * Static field initializers run in textual order and finish before the static constructor body,
 * which then fills the column-name-to-type map. The factory delegates are static fields that stay
 * null until something assigns them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Loader;

using GarraTix;

using DryIoc;

using Maler;

using Polenter.Serialization;

using ZennoDor.Classes;
using ZennoDor.Properties;

using MsgPack.Serialization;

using Newtonsoft.Json;

namespace ZennoDor.Modules.DeviceDataHandler
{
    [ModuleInfo("Device data handler", "", "Device data handler", "DeviceDataHandler", false)]
    public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
    {
        /// <summary>
        /// The three attributes keep this property out of MessagePack, Polenter and Newtonsoft.Json
        /// serialization, so the load context is never written into a serialized handler.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        public AssemblyLoadContext loadContext
        {
            get { return _loadContext; }
            set { _loadContext = value; }
        }
        /// <summary>
        /// Created as a collectible context (second argument true) named after the class, so
        /// assemblies loaded into it can be released through Unload once nothing else references
        /// them.
        /// </summary>
        private AssemblyLoadContext _loadContext = new AssemblyLoadContext(nameof(DeviceDataHandler), true);

        /// <summary>
        /// Resolves from the container's current scope on every read instead of caching, so each
        /// access sees the scope active at that moment. IfUnresolved.Throw turns a missing
        /// registration into an exception at the point of use rather than a null.
        /// </summary>
        private IImageReportAdapter imageReportAdapter
        {
            get { return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IImageReportAdapter>(IfUnresolved.Throw); }
        }

        /// <summary>
        /// Each translatable string field is assigned from a resource class when the instance is
        /// constructed, so it keeps the text of the culture active at that moment. A later culture
        /// change does not reach an existing instance unless the field is reassigned.
        /// </summary>
        [TranslatableAttribute]
        public string str_NoDevices = MalerStrings.Default.NoDevices;

        [TranslatableAttribute]
        public string str_Processing = MalerStrings.Default.Processing;

        [TranslatableAttribute]
        public string str_Done = MalerStrings.Default.Done;

        [TranslatableAttribute]
        public string str_TotalSourcesNumber = MalerStrings.Default.TotalSourcesNumber;
        [TranslatableAttribute]
        public string str_MeanTrackingTime = MalerStrings.Default.MeanTrackingTime;
        [TranslatableAttribute]
        public string str_MeanCrdTrackingTime = MalerStrings.Default.MeanCrdTrackingTime;
        [TranslatableAttribute]
        public string str_days = MalerStrings.Default.SingularDays;

        [TranslatableAttribute]
        public string str_Expression = Strings.OriginalexpressionColon;
        [TranslatableAttribute]
        public string str_WeightExpression = Strings.WeightedExpressionColon;

        [TranslatableAttribute]
        public string str_AccumulationCondition1 = Strings.TheConditionIsValid;
        /// <summary>
        /// The second parts of the accumulation, calculation and reset conditions all start from
        /// the same resource text, so they differ only when reassigned separately.
        /// </summary>
        [TranslatableAttribute]
        public string str_AccumulationCondition2 = MalerStrings.Default.Trails;
        [TranslatableAttribute]
        public string str_CalculationCondition1 = Strings.TheConditionIsTrue;
        [TranslatableAttribute]
        public string str_CalculationCondition2 = MalerStrings.Default.Trails;
        [TranslatableAttribute]
        public string str_DivisorExpression = Strings.DivisorExpressionColon;
        [TranslatableAttribute]
        public string str_ResetCondition1 = Strings.TheConditionIsFalse_OnTimeIsNot;
        [TranslatableAttribute]
        public string str_ResetCondition2 = MalerStrings.Default.Trails;
        [TranslatableAttribute]
        public string str_CorrectValueCondition = Strings.CorrectValue;
        [TranslatableAttribute]
        public string str_LMinimalValueExpression = Strings.LMinimalValueExpression;
        [TranslatableAttribute]
        public string str_LMaximalValueExpression = Strings.LMaximalValueExpression;
        [TranslatableAttribute]
        public string str_ZeroizeCondition = Strings.ZeroizationCondition;

        /// <summary>
        /// The raising and lowering texts come in matching order: detect condition, criterion
        /// condition, then divisor and limit expressions for two criteria.
        /// </summary>
        [TranslatableAttribute]
        public string str_DetectConditionRaising = Strings.DetectConditionRaising;
        [TranslatableAttribute]
        public string str_Criterion1ConditionRaising = Strings.Criterion1ConditionRaising;
        [TranslatableAttribute]
        public string str_Cr1DivisorExpressionRaising = Strings.Cr1DivisorExpressionRaising;
        [TranslatableAttribute]
        public string str_Cr1LimitExpressionRaising = Strings.Cr1LimitExpressionRaising;
        [TranslatableAttribute]
        public string str_Cr2DivisorExpressionRaising = Strings.Cr2DivisorExpressionRaising;
        [TranslatableAttribute]
        public string str_Cr2LimitExpressionRaising = Strings.Cr2LimitExpressionRaising;
        [TranslatableAttribute]
        public string str_DetectConditionLowering = Strings.DetectConditionLowering;
        [TranslatableAttribute]
        public string str_Criterion1ConditionLowering = Strings.Criterion2ConditionLowering;
        [TranslatableAttribute]
        public string str_Cr1DivisorExpressionLowering = Strings.Cr1DivisorExpressionLowering;
        [TranslatableAttribute]
        public string str_Cr1LimitExpressionLowering = Strings.Cr1LimitExpressionLowering;
        [TranslatableAttribute]
        public string str_Cr2DivisorExpressionLowering = Strings.Cr2DivisorExpressionLowering;
        [TranslatableAttribute]
        public string str_Cr2LimitExpressionLowering = Strings.Cr2LimitExpressionLowering;

        [TranslatableAttribute]
        public string str_Trips = Strings.Trips;

        [TranslatableAttribute]
        public string str_NoData = Strings.NoData;

        [TranslatableAttribute]
        public string str_Error = Strings.Error;

        /// <summary>
        /// Holds four captions, so any index used against it must fall in 0..3; an index of 4 or
        /// more throws IndexOutOfRangeException.
        /// </summary>
        [TranslatableAttribute]
        public string[] arr_columnNameAdd = new string[]
        {
            string.Empty, // AddValueType.None: no suffix (the twins' tables, 036 DataViewerPanel/TripsSelectorPanel); First/Last/Diff follow
            Strings.WarningColumnParameter,
            Strings.RepeatingParameterName,
            Strings.NameContainsNIS
        };

        [TranslatableAttribute]
        public string str_columnNameSeparator = Strings.ColumnNameSeparatorHint;

        /// <summary>
        /// Maps the ToString text of each operator, plus one function name, to a readable
        /// description. The collection initializer calls Add for every pair, so two keys with the
        /// same text would throw ArgumentException when the handler is constructed, and any new
        /// entry needs a key not already present. A lookup through the indexer with an unlisted key
        /// throws KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public readonly Dictionary<string, string> exprDesc = new Dictionary<string, string>()
        {
            //Ариф.
            { Operators.UnaryPlus.ToString(), Strings.UnaryPlus },

            { Operators.UnaryMinus.ToString(), Strings.UnaryMinus },

            { Operators.Multiplication.ToString(), Strings.Multiplication },

            { Operators.Division.ToString(), Strings.Division },

            { Operators.Modulo.ToString(), Strings.Modulo},

            { Operators.Addition.ToString(), Strings.Addition },

            { Operators.Subtraction.ToString(), Strings.Subtraction },

            //Двоич.
            { Operators.NOT.ToString(), Strings.NOT },

            { Operators.BitwiseAND.ToString(), Strings.BitwiseAND },

            { Operators.BitwiseExclusiveOR.ToString(), Strings.BitwiseExclusiveOR },

            { Operators.BitwiseOR.ToString(), Strings.BitwiseOR },

            { Operators.ShiftLeft.ToString(), Strings.ShiftLeft },

            { Operators.ShiftRight.ToString(), Strings.ShiftRight },

            //Отнош.
            { Operators.Less.ToString(), Strings.Less },

            { Operators.Greater.ToString(), Strings.Greater },
            
            { Operators.LessOrEqual.ToString(), Strings.LessOrEqual },

            { Operators.GreaterOrEqual.ToString(), Strings.GreaterOrEqual },
            
            { Operators.Equal.ToString(), Strings.Equal },

            { Operators.NotEqual.ToString(), Strings.NotEqual },

            //Лог.
            { Operators.LogicalNEGATION.ToString(), Strings.LogicalNEGATION },

            { Operators.LogicalAND.ToString(), Strings.LogicalAND },

            { Operators.LogicalOR.ToString(), Strings.LogicalOR },

            { Operators.LogicalXOR.ToString(), Strings.LogicalXOR },

            { Operators.ConditionalAND.ToString(), Strings.ConditionalAND },

            { Operators.ConditionalOR.ToString(), Strings.ConditionalOR },

            //Усл.
            { Operators.Conditional.ToString(), Strings.Conditional },

            //Прочее
            { Operators.AS.ToString(), Strings.YFromX },

            { FuncName.ExpConvert.ToString(), Strings.ExpConvert }
        };

        //flag to store information online or in cache
        public Dictionary<Guid, HandlerOnlineInfo> handlerOnlineInfoDict;

        /// <summary>
        /// Has no initializer, so like the online dictionary above it stays null until assigned and
        /// must be created before any Add or lookup.
        /// </summary>
        public Dictionary<Guid, HandlerOnlineInfo> handlerCacheInfoDict;

        //PrmsInfo headers
        private static Dictionary<string, ReturnType> prmsInfoColumnNameTypes = new Dictionary<string, ReturnType>();

        /// <summary>
        /// Public constants are copied into each referencing assembly at compile time, so changing
        /// OFFSET_COUNT or OFFSET_STATUSES only takes effect there after those assemblies are
        /// rebuilt.
        /// </summary>
        public const int OFFSET_COUNT = 2;

        internal const int dti = 6;

        public const int OFFSET_STATUSES = 5;
        #region статусы

        /// <summary>
        /// Stores the colors as ARGB integers; there are four entries, so valid indices are 0..3.
        /// </summary>
        private static readonly int[] triggerAppearanceColors = new int[]
        {
            Color.Red.ToArgb(),
            Color.Yellow.ToArgb(),
            Color.Lime.ToArgb(),
            Color.Aqua.ToArgb()
        };

        //Первичные интервалы (окрестности точек - нулевое состояние)
        private static readonly TimeSpan[] t0s = new TimeSpan[] // на сколько времени можно отодвинуться назад или вперед, чтобы все равно считать, что мы на начале или на конце интервала
        {
            //С округлением до секунд

            TimeSpan.FromSeconds(-1),
            TimeSpan.FromSeconds(-2),
            TimeSpan.FromSeconds(-3),
            TimeSpan.FromSeconds(-4),
            TimeSpan.FromSeconds(-5),
            TimeSpan.FromSeconds(-6),
            TimeSpan.FromSeconds(-8),
            TimeSpan.FromSeconds(-9),
            TimeSpan.FromSeconds(-10),
            TimeSpan.FromSeconds(-12),
            TimeSpan.FromSeconds(-15),
            TimeSpan.FromSeconds(-16),
            TimeSpan.FromSeconds(-20),
        };

        //Не обязательно полный перечень операторов, только те, которые нужно использовать
        private static readonly Operators[] okcolProcLogical = new Operators[] { Operators.AND, Operators.AND, Operators.OR, Operators.XOR };

        /// <summary>
        /// A 16-by-2 table, so GetLength(0) is 16, laid out in four blocks of four rows. Each block
        /// uses one pair of codes (1 and 2, 3 and 4, 5 and 6, 7 and 8). Its first two rows pair
        /// each code with 0, and its last two pair the codes with each other in both orders, e.g.
        /// rows 4 to 7 are {3,0}, {4,0}, {3,4} and {4,3}.
        /// </summary>
        private static readonly int[,] okcolProcPairs = new int[,] // пары ближайших окрестностей
        {
            // _a_.. < 0
            { 1, 0 },
            { 2, 0 },
            { 1, 2 },
            { 2, 1 },
            
            // .._a_ > 0
            { 3, 0 },
            { 4, 0 },
            { 3, 4 },
            { 4, 3 },
            
            // _-_ c минусом
            { 5, 0 },
            { 6, 0 },
            { 5, 6 },
            { 6, 5 },
            
            // _+_ с плюсом
            { 7, 0 },
            { 8, 0 },
            { 7, 8 },
            { 8, 7 },
        };
        #endregion


        /// <summary>
        /// These nine names are read from resources once, at type initialization, so they keep the
        /// culture of that moment for the life of the process. Because the array is public, static
        /// and not readonly, a write to any element is seen by every instance.
        /// </summary>
        public static string[] tabularClassesNames =
        {
            Strings.TabularClassNoData,
            Strings.TabularClassCorrect,
            Strings.TabularClassModerate,
            Strings.TabularClassCritical,
            Strings.TabularClassOutburst,
            Strings.TabularClassOffscale,
            Strings.TabularClassNotCorrect,
            Strings.TabularClassCounterIncrement,
            Strings.TabularClassInvalid
        };

        /// <summary>
        /// Twenty-eight entries laid out as fourteen Begin/End pairs, each Begin name at an even
        /// index and its End name at the following odd index. For example, indices 2 and 3 hold the
        /// begin and end names for correct classes.
        /// </summary>
        public static string[] usingClassesNames = {
            Strings.BeginAllClassesTripsNames,
            Strings.EndAllClassesTripsNames,
            Strings.BeginCorrectClassesTripsNames,
            Strings.EndCorrectClassesTripsNames,
            Strings.BeginIncorrectClassesTripsNames,
            Strings.EndIncorrectClassesTripsNames,
            Strings.BeginNotCorrectClassesTripsNames,
            Strings.EndNotCorrectClassesTripsNames,
            Strings.BeginModerateClassesTripsNames,
            Strings.EndModerateClassesTripsNames,
            Strings.BeginCriticalClassesTripsNames,
            Strings.EndCriticalClassesTripsNames,
            Strings.BeginOutburstClassesTripsNames,
            Strings.EndOutburstClassesTripsNames,
            Strings.BeginOffscaleClassesTripsNames,
            Strings.EndOffscaleClassesTripsNames,
            Strings.BeginInvalidClassesTripsNames,
            Strings.EndInvalidClassesTripsNames,
            Strings.BeginCounterClassesTripsNames,
            Strings.EndCounterClassesTripsNames,
            Strings.BeginNoDataClassesTripsNames,
            Strings.EndNoDataClassesTripsNames,
            Strings.BeginStartsClassesTripsNames,
            Strings.EndStartsClassesTripsNames,
            Strings.BeginStops1ClassesTripsNames,
            Strings.EndStops1ClassesTripsNames,
            Strings.BeginStops2ClassesTripsNames,
            Strings.EndStops2ClassesTripsNames
        };


        /// <summary>
        /// Computed once from the array above. This works only because static initializers run in
        /// textual order; placed above usingClassesNames, it would read a null array and fail the
        /// type initializer. Assigning a new array later does not update this count.
        /// </summary>
        public static int usingClassesCount = usingClassesNames.Length;

        /// <summary>
        /// Seven colors, with black at index 0 and magenta at index 6.
        /// </summary>
        private static Color[] colors = new Color[]
        {
            Color.Black,
            Color.Red,
            Color.Yellow,
            Color.Lime,
            Color.Aqua,
            Color.Blue,
            Color.Magenta
        };

        /// <summary>
        /// Each of the name and alias checks has three messages: invalid value, duplicate value and
        /// a warning about ASCII symbols.
        /// </summary>
        [TranslatableAttribute]
        public string str_InvalidParameterNameError = Strings.InvalidParameterName;

        [TranslatableAttribute]
        public string str_SameParameterNameError = Strings.SameParameterName;

        [TranslatableAttribute]
        public string str_NameASCIISymbolsWarning = Strings.NameASCIISymbolsWarning;

        [TranslatableAttribute]
        public string str_InvalidParameterAliasError = Strings.InvalidParameterAlias;

        [TranslatableAttribute]
        public string str_SameParameterAliasError = Strings.SameParameterAlias;

        [TranslatableAttribute]
        public string str_AliasASCIISymbolsWarning = Strings.AliasASCIISymbolsWarning;

        /// <summary>
        /// Two prefix items. The first has an empty value; the second is the area prefix followed
        /// by a dot, the same prefix that the area entry in reservedTitles uses.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] reservedPrefixes =
        [
            new LookUpEditItem(string.Empty, Settings.Default.Title_DefaultLocalPrefix),
            new LookUpEditItem($@"{Strings.AreaPrefix}.", $@"{Strings.AreaPrefix}.{Settings.Default.Title_DefaultLocalPrefix}")
        ];

        /// <summary>
        /// Each caption is built from a display name, then a comma and a space, then a unit, e.g.
        /// the default latitude name followed by ", " and the degrees text. The first item has an
        /// empty value and only the degrees text as caption.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] reservedPostfixes =
        [
            new LookUpEditItem(string.Empty, MalerStrings.Default.Degrees),
            new LookUpEditItem(Settings.Default.Title_Latitude, Settings.Default.Title_DefaultLatitudeName + ", " + MalerStrings.Default.Degrees),
            new LookUpEditItem(Settings.Default.Title_Longitude, Settings.Default.Title_DefaultLongitudeName + ", " + MalerStrings.Default.Degrees)
        ];

        /// <summary>
        /// Pairs the alias titles with the same display names and units that the plain latitude and
        /// longitude items use, plus a speed item.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] gfReservedPostfixes =
        [
            new LookUpEditItem(Settings.Default.Title_LatitudeAlias, Settings.Default.Title_DefaultLatitudeName + ", " + MalerStrings.Default.Degrees),
            new LookUpEditItem(Settings.Default.Title_LongitudeAlias, Settings.Default.Title_DefaultLongitudeName + ", " + MalerStrings.Default.Degrees),
            new LookUpEditItem(Settings.Default.Title_SpeedAlias, Settings.Default.Title_DefaultSpeedName + ", " + Settings.Default.DefaultSpeedMeasurementUnit)
        ];

        /// <summary>
        /// Twelve sensor items. The PowerTakeOffOn and Transmission captions carry no unit part,
        /// while every other caption ends with ", " and a unit.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] sensorReservedPostfixes =
        [
            new LookUpEditItem(Settings.Default.Title_Speed, Settings.Default.Title_DefaultSpeedName + ", " + Settings.Default.DefaultSpeedMeasurementUnit),
            new LookUpEditItem(Settings.Default.Title_Voltage, Settings.Default.Title_DefaultVoltage + ", " + Settings.Default.DefaultVoltageMeasurementUnit),
            new LookUpEditItem(Settings.Default.Title_EngineHoursCounter, Settings.Default.Title_DefaultEngineHoursCounter + ", " + MalerStrings.Default.Hours),
            new LookUpEditItem(Settings.Default.Title_PowerTakeOffOn, Settings.Default.Title_DefaultPowerTakeOffOn),
            new LookUpEditItem(Settings.Default.Title_PowerTakeOff, Settings.Default.Title_DefaultPowerTakeOffRotation + ", " + MalerStrings.Default.RPM),

            new LookUpEditItem(Settings.Default.Title_EngineTemperature, Settings.Default.Title_DefaultEngineTemperature + ", " + MalerStrings.Default.Celsius),
            new LookUpEditItem(Settings.Default.Title_Acceleration, Settings.Default.Title_DefaultAcceleration + ", " + Settings.Default.DefaultAccelerationMeasurementUnit),
            new LookUpEditItem(Settings.Default.Title_Transmission, Settings.Default.Title_DefaultTransmission),
            new LookUpEditItem(Settings.Default.Title_Mileage, Settings.Default.Title_DefaultMileage + ", " + MalerStrings.Default.Kilometers),
            new LookUpEditItem(Settings.Default.Title_WindSpeed, Settings.Default.Title_DefaultWindSpeed + ", " + MalerStrings.Default.MetersPerSecond),
            new LookUpEditItem(Settings.Default.Title_WindAngle, Settings.Default.Title_DefaultWindAngle + ", " + MalerStrings.Default.Degrees),
            new LookUpEditItem(Settings.Default.Title_Pressure, Settings.Default.Title_DefaultPressure + ", " + MalerStrings.Default.mBar)
        ];

        /// <summary>
        /// The level and tank lists both include the liter and urea items, built from the same
        /// settings values.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] levelReservedPostfixes =
        [
            new LookUpEditItem(Settings.Default.Title_Liter, Settings.Default.Title_DefaultLiter + ", " + MalerStrings.Default.Liters),
            new LookUpEditItem(Settings.Default.Title_Urea27, Settings.Default.Title_DefaultUrea27 + ", " + MalerStrings.Default.Liters)
        ];

        /// <summary>
        /// Six tank items. The liter, urea and pressure titles repeat first arguments that also
        /// appear in the level and sensor lists.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] tankReservedPostfixes =
        [
            new LookUpEditItem(Settings.Default.Title_FloatSensor, Settings.Default.Title_DefaultFloatSensor, "eZ"),
            new LookUpEditItem(Settings.Default.Title_Liter, Settings.Default.Title_DefaultLiter + ", " + MalerStrings.Default.Liters),
            new LookUpEditItem(Settings.Default.Title_Urea27, Settings.Default.Title_DefaultUrea27 + ", " + MalerStrings.Default.Liters),
            new LookUpEditItem(Settings.Default.Title_Temperature, Settings.Default.Title_DefaultTemperature + ", " + MalerStrings.Default.Celsius),
            new LookUpEditItem(Settings.Default.Title_Velocity, Settings.Default.Title_DefaultVelocity + ", " + MalerStrings.Default.LongMillilitersPerHour),
            new LookUpEditItem(Settings.Default.Title_Pressure, Settings.Default.Title_DefaultPressure + ", " + MalerStrings.Default.mBar)
        ];

        /// <summary>
        /// The load percentage caption ends with a literal ", %" instead of a resource unit.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] engineReservedPostfixes =
        [
            new LookUpEditItem(Settings.Default.Title_LoadPercentage, Settings.Default.Title_DefaultLoadPercentage + ", %"),
            new LookUpEditItem(Settings.Default.Title_Temperature, Settings.Default.Title_DefaultTemperature + ", " + MalerStrings.Default.Celsius)
        ];

        [TranslatableAttribute]
        public string areaReservedNamesWarinig = Strings.AreaReservedNamesWarning;

        /// <summary>
        /// These 24 titles cover every non-empty first argument of the postfix arrays above, plus
        /// the area-prefixed in-area title. A title added to a postfix array but not here leaves
        /// the two lists out of step.
        /// </summary>
        internal string[] reservedTitles =
        {
            Settings.Default.Title_Latitude,
            Settings.Default.Title_Longitude,
            Settings.Default.Title_LatitudeAlias,
            Settings.Default.Title_LongitudeAlias,
            Settings.Default.Title_SpeedAlias,
            Settings.Default.Title_Speed,
            Settings.Default.Title_Voltage,
            Settings.Default.Title_EngineHoursCounter,
            Settings.Default.Title_PowerTakeOffOn,
            Settings.Default.Title_PowerTakeOff,
            Settings.Default.Title_Liter,
            Settings.Default.Title_Urea27,
            Settings.Default.Title_FloatSensor,
            Settings.Default.Title_Velocity,
            Settings.Default.Title_EngineTemperature,
            Settings.Default.Title_Acceleration,
            Settings.Default.Title_Transmission,
            Settings.Default.Title_Mileage,
            Settings.Default.Title_WindSpeed,
            Settings.Default.Title_WindAngle,
            Settings.Default.Title_Pressure,
            Settings.Default.Title_Temperature,
            Settings.Default.Title_LoadPercentage,
            $@"{Strings.AreaPrefix}.{Settings.Default.Title_InArea}"
        };

        /// <summary>
        /// Captions for operator groups and for single operators. Several start from the same
        /// resources as exprDesc (for example Multiplication), yet the two are separate copies, so
        /// reassigning one does not change the other.
        /// </summary>
        [TranslatableAttribute]
        public string str_BasicOperations = Strings.BasicOperations;
        [TranslatableAttribute]
        public string str_UnaryOperations = Strings.UnaryOperations;
        [TranslatableAttribute]
        public string str_MultiplicativeOperations = Strings.MultiplicativeOperations;
        [TranslatableAttribute]
        public string str_AdditiveOperations = Strings.AdditiveOperations;
        [TranslatableAttribute]
        public string str_ShiftOperations = Strings.ShiftOperations;
        [TranslatableAttribute]
        public string str_ComparisonOperations = Strings.ComparisonOperations;
        [TranslatableAttribute]
        public string str_LogicalConditionalOperations = Strings.LogicalConditionalOperations;

        [TranslatableAttribute]
        public string str_YFromX = Strings.YFromX;
        [TranslatableAttribute]
        public string str_ExplicitConversion = Strings.ExplicitConversionN;

        [TranslatableAttribute]
        public string str_LogicalNegation = Strings.LogicalNegation;
        [TranslatableAttribute]
        public string str_BitByBitDenial = Strings.BitByBitDenial;

        [TranslatableAttribute]
        public string str_Multiplication = Strings.Multiplication;
        [TranslatableAttribute]
        public string str_Division = Strings.Division;
        [TranslatableAttribute]
        public string str_RemainderOfTheDivision = Strings.RemainderOfTheDivision;

        [TranslatableAttribute]
        public string str_Addition = Strings.Addition;
        [TranslatableAttribute]
        public string str_Subtraction = Strings.Subtraction;

        [TranslatableAttribute]
        public string str_LeftShift = Strings.LeftShift;
        [TranslatableAttribute]
        public string str_RightShift = Strings.RightShift;

        [TranslatableAttribute]
        public string str_Less = Strings.Less;
        [TranslatableAttribute]
        public string str_More = Strings.More;
        [TranslatableAttribute]
        public string str_LessOrEqual = Strings.LessOrEqual;
        [TranslatableAttribute]
        public string str_MoreOrEqual = Strings.GreaterOrEqual;
        [TranslatableAttribute]
        public string str_Equal = Strings.Equal;
        [TranslatableAttribute]
        public string str_NotEqual = Strings.NotEqual;

        [TranslatableAttribute]
        public string str_LogicalAND = Strings.LogicalAND;
        [TranslatableAttribute]
        public string str_LogicalOR = Strings.LogicalOR;
        [TranslatableAttribute]
        public string str_LogicalXOR = Strings.LogicalXOR;

        [TranslatableAttribute]
        public string str_ConditionalAND = Strings.ConditionalAND;
        [TranslatableAttribute]
        public string str_ConditionalOR = Strings.ConditionalOR;

        [TranslatableAttribute]
        public string str_TernaryOperator = Strings.TernaryOperator;

        [TranslatableAttribute]
        public string str_Tabular = Strings.Tabular;
        [TranslatableAttribute]
        public string str_Interval = Strings.Interval;

        [TranslatableAttribute]
        public string str_Final = Strings.Final;
        [TranslatableAttribute]
        public string str_EndIntervalGroup = Strings.EndIntervalGroup;
        [TranslatableAttribute]
        public string str_BeginIntervalGroup = Strings.BeginIntervalGroup;
        [TranslatableAttribute]
        public string str_ModificatorsGroup = Strings.ModificatorsGroup;

        [TranslatableAttribute]
        public string str_TableParamIntervalGroup = Strings.TableParameterForIntervalGroup;
        [TranslatableAttribute]
        public string str_BeginTimeGroup = Strings.BeginTimeGroup;
        [TranslatableAttribute]
        public string str_BeginDistanceGroup = Strings.BeginDistanceGroup;
        [TranslatableAttribute]
        public string str_OnDurationGroup = Strings.OnDurationGroup;
        [TranslatableAttribute]
        public string str_OffDurationGroup = Strings.OffDurationGroup;
        [TranslatableAttribute]
        public string str_OnDistanceGroup = Strings.OnDistanceGroup;
        [TranslatableAttribute]
        public string str_OffDisanceGroup = Strings.OffDistanceGroup;
        [TranslatableAttribute]
        public string str_FinalGroup = Strings.FinalGroup;

        /// <summary>
        /// Short caption for missing data, next to the texts used as names of derived parameters.
        /// </summary>
        [TranslatableAttribute] public string str_u = Strings.NoDataShort;
        [TranslatableAttribute]
        public string str_count = Strings.__countParameter;
        [TranslatableAttribute]
        public string str_tcount = Strings.__tcountParameter;
        [TranslatableAttribute]
        public string str_duration = Strings.__durationParameter;
        [TranslatableAttribute]
        public string str_distance = Strings.__distanceParameter;
        [TranslatableAttribute]
        public string str_valid = Strings.validDurationParameter;
        [TranslatableAttribute]
        public string str_level = Strings.levelParameter;
        [TranslatableAttribute]
        public string str_spec = Strings.specParameter;
        [TranslatableAttribute]
        public string str_limit = Strings.limitParameter;
        [TranslatableAttribute]
        public string str_min = Strings.min_parameter;
        [TranslatableAttribute]
        public string str_max = Strings.max_parameter;
        [TranslatableAttribute]
        public string str_average = Strings.average_parameter;

        [TranslatableAttribute]
        public string str_f_on_time = Strings.f_on_time_parameter;
        [TranslatableAttribute]
        public string str_f_off_time = Strings.f_off_time_parameter;
        [TranslatableAttribute]
        public string str_l_on_time = Strings.l_on_time_parameter;
        [TranslatableAttribute]
        public string str_l_off_time = Strings.l_off_time_parameter;

        [TranslatableAttribute]
        public string str_f_on_dist = Strings.f_on_dist_parameter;
        [TranslatableAttribute]
        public string str_f_off_dist = Strings.f_off_dist_parameter;
        [TranslatableAttribute]
        public string str_l_on_dist = Strings.l_on_dist_parameter;
        [TranslatableAttribute]
        public string str_l_off_dist = Strings.l_off_dist_parameter;

        [TranslatableAttribute]
        public string str_min_dur = Strings.min_dur_parameter;
        [TranslatableAttribute]
        public string str_max_dur = Strings.max_dur_parameter;
        [TranslatableAttribute]
        public string str_average_dur = Strings.average_dur_parameter;

        [TranslatableAttribute]
        public string str_min_dist = Strings.min_dist_parameter;
        [TranslatableAttribute]
        public string str_max_dist = Strings.max_dist_parameter;
        [TranslatableAttribute]
        public string str_average_dist = Strings.average_dist_parameter;

        [TranslatableAttribute]
        public string str_f = Strings.f_Parameter;

        /// <summary>
        /// Static factory hooks that stay null until assigned, so invoking one before then throws
        /// NullReferenceException. The three variants build a DevSwitchPrmStatusInfo from
        /// differently shaped inputs. The first takes an Operator with a double, a string and an
        /// int; the second takes two lists; the third takes only the string, int and
        /// StatusesDefinedType they all share.
        /// </summary>
        public static Func<string, int, StatusesDefinedType, Operator, double, string, int, DevSwitchPrmStatusInfo>
            CreateDevSwitchPrmStatusInfoFunc;


        public static Func<string, int, StatusesDefinedType, List<string>, List<int>, DevSwitchPrmStatusInfo>
            CreateDevSwitchPrmStatusInfoFunc2;

        public static Func<string, int, StatusesDefinedType, DevSwitchPrmStatusInfo> CreateDevSwitchPrmStatusInfoFunc3;


        /// <summary>
        /// Another static hook, for TrackStatuses, with eight inputs and the same
        /// null-until-assigned rule.
        /// </summary>
        public static Func<bool, string, Color, string[], Alignment2D, StatusPoint[], TimeSpan, double, TrackStatuses>
            CreateTrackStatusesFunc;


        /// <summary>
        /// A .NET custom format: two-digit day, month and year separated by dots, then three
        /// spaces, then 24-hour hours, minutes and seconds.
        /// </summary>
        public const string ClassicTimeFormat = "dd.MM.yy   HH:mm:ss";
        public const string ClassicCrdsFormat = "[sd° mm.mmmmm']";

        /// <summary>
        /// Constant expression keywords. Being const, they are inlined wherever referenced, so they
        /// work as fixed string keys.
        /// </summary>
        public const string LocationExpression = "Location";
        public const string StreetExpression = "Street";
        public const string PlatonExpression = "Platon";

        /// <summary>
        /// Static, so one value is shared by all handler instances and derived types; assigning it
        /// from any instance changes it for the rest.
        /// </summary>
        protected static MapOperation MapOperation;

        /// <summary>
        /// Has no initializer here, so it is null until assigned.
        /// </summary>
        protected IZennoDor shellProvider;

        private bool error;

        /// <summary>
        /// Six entries, each built from a coordinate with zero third component and two integers,
        /// where the second integer is larger than the first in every entry.
        /// </summary>
        private static Different[] skipCorrectCoordinates = new Different[]
        {
            new Different(new Coordinates(37.411877, 55.973411, 0d), 4700, 6500),//Больничный городок
            new Different(new Coordinates(37.265282, 55.597553, 0d), 10300, 12300),//г.Обухово
            new Different(new Coordinates(40.042892, 57.775822, 0d), 1500, 2500),
            new Different(new Coordinates(40.026712, 57.691213, 0d), 1200, 2200),
            new Different(new Coordinates(39.901843, 47.483526, 0d), 1500, 2500),
            new Different(new Coordinates(33.971498, 45.033858, 0d), 4000, 6000),//Берёзовка, Крым
        };

        /// <summary>
        /// Created once at type initialization and shared by every instance.
        /// </summary>
        private static SettingsRouteVectorMap settingsRouteVectorMap =
            SettingsRouteVectorMap.GetSettingsForNavigationMines();

        public static RegistryProperty[] regNumberProps =
            {
               new RegistryProperty(Strings.RegistryNumber)
            };

        /// <summary>
        /// Ten slots: indices 0 and 1 are null, and each index i from 2 to 9 holds
        /// SharerClass(i−1). For example, index 4 gives typeof(SharerClass3), while index 0 or 1
        /// gives null, which a caller must handle.
        /// </summary>
        private static Type[] calcInterfaces =
        {
            null,
            null,
            typeof(SharerClass1),
            typeof(SharerClass2),
            typeof(SharerClass3),
            typeof(SharerClass4),
            typeof(SharerClass5),
            typeof(SharerClass6),
            typeof(SharerClass7),
            typeof(SharerClass8)
        };

        /// <summary>
        /// Parallel to shouldRoundResults: the same index picks both the operation and whether its
        /// result is rounded, so both arrays must keep 28 entries in the same order. Slots 23 to 27
        /// reuse the operations of slots 2, 13, 16, 19 and 22.
        /// </summary>
        private static readonly ArrayFinder[][] finder = new[]
        {
            ArrayOperations.min,
            ArrayOperations.max,
            ArrayOperations.avg,
            ArrayOperations.level,
            ArrayOperations.spec,
            ArrayOperations.limit,
            ArrayOperations.deviate,
            ArrayOperations.firstOnDist,
            ArrayOperations.firstOffDist,
            ArrayOperations.first_on_dd,
            ArrayOperations.first_off_dd,
            ArrayOperations.last_on_dd,
            ArrayOperations.last_off_dd,
            ArrayOperations.first_on_ddd,
            ArrayOperations.first_off_ddd,
            ArrayOperations.last_on_ddd,
            ArrayOperations.last_off_ddd,
            ArrayOperations.min_len,
            ArrayOperations.max_len,
            ArrayOperations.avg_len,
            ArrayOperations.min_leng,
            ArrayOperations.max_leng,
            ArrayOperations.avg_leng,
            ArrayOperations.avg,
            ArrayOperations.first_on_ddd,
            ArrayOperations.last_off_ddd,
            ArrayOperations.avg_len,
            ArrayOperations.avg_leng
        };

        /// <summary>
        /// Only indices 0, 1, 2 and 23 (min, max and both avg slots) are false. For example, index
        /// 3 (level) is rounded, while index 23 (avg again) is not, matching index 2, so the
        /// repeated slots keep the rounding of their first occurrence.
        /// </summary>
        private static readonly bool[] shouldRoundResults = new[]
        {
            false, //min
            false, //max
            false, //avg
            true,  //level
            true,  //spec
            true,  //limit
            true,  //deviate
            true,  //first_on_dist
            true,  //first_off_dist
            true,  //first_on_dd
            true,  //first_off_dd
            true,  //last_on_dd
            true,  //last_off_dd
            true,  //first_on_ddd
            true,  //first_off_ddd
            true,  //last_on_ddd
            true,  //last_off_ddd
            true,  //min_len
            true,  //max_len
            true,  //avg_len
            true,  //min_leng
            true,  //max_leng
            true,  //avg_leng
            false, //avg
            true,  //first_on_ddd
            true,  //last_off_ddd
            true,  //avg_len
            true   //avg_leng
        };

        /// <summary>
        /// Runs once before first use of the type, after all static field initializers, so
        /// prmsInfoColumnNameTypes already exists when these Add calls execute. It maps fifteen
        /// column names: one to Guid, seven to String, four to Double and three to Image. Add
        /// throws on a repeated key; inside the static constructor that surfaces as
        /// TypeInitializationException and leaves the type unusable.
        /// </summary>
        static DeviceDataHandler()
        {
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.vehicle_Guid.ToString(), ReturnType.Guid);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.vehicle_Group.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.vehicle_Name.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.vehicle_Number.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.vehicle_SerialNo.ToString(), ReturnType.Double);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.vehicle_Image.ToString(), ReturnType.Image);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.row_Type.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.row_Image.ToString(), ReturnType.Image);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.trip_Index.ToString(), ReturnType.Double);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.trip_Description.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.stage_Index.ToString(), ReturnType.Double);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.stage_Description.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.status_Index.ToString(), ReturnType.Double);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.status_Description.ToString(), ReturnType.String);
            prmsInfoColumnNameTypes.Add(PrmsInfoColumn.status_Image.ToString(), ReturnType.Image);
        }
    }
}
