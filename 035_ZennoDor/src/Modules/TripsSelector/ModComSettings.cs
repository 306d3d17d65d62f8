/*
 * Trips list appearance settings: row colours, the parameter tied to trip colouring, column layout
 * flags, format strings for trip group rows, a date-time pattern and the bands used in fixed-band
 * mode. The constructor gives every member a default, taking colours from createColorArray so each
 * instance owns a separate three-element copy of defaultColor. defFixedColumns is a separate
 * factory that builds a fresh default band tree on each call. The constructor does not call it, so
 * bandsDictionary starts empty.
 */
using GarraTix;
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZennoDor.Modules.TripsSelector
{
  public sealed class ModComSettings : IAutoGRAPHSettings
  {
    /// <summary>
    /// Three distinct underlying values, 0 to 2, as many as defaultColor has entries. The later
    /// names are aliases of the first three, so Start equals Unupdated, and ToString on such a
    /// value may print either name because .NET does not define which alias it picks.
    /// </summary>
    public enum ColorType
    {
      Unupdated,
      Filtered,
      Holidays,
      // the three colours as 036's trips selector's options sheet names them: a trip's start, its end, the current trip
      Start = Unupdated, End = Filtered, Current = Holidays,
    }

    /// <summary>
    /// Builds a new two-element array on every read, one '|'-separated string per page, both under
    /// Appearance.
    /// </summary>
    string[] IAutoGRAPHSettings.Descriptions =>
      new string[2] { "Appearance|Trips list colouring|coloring holydays background"
                    , "Appearance|Trip group rows display formats|view formats" };

    /// <summary>
    /// Opaque ARGB values packed into signed ints, so all three are negative. The array's length,
    /// not the enum, fixes how many colours createColorArray returns. The array is only ever
    /// copied, never handed out directly.
    /// </summary>
    private static readonly int[] defaultColor = new int[3]
    {
      Color.GreenYellow.ToArgb(),
      Color.Red.ToArgb(),
      Color.Red.ToArgb()
    };

    // color of trip rows
    public int[] colors { get; set; }
    public string tripColorPrmName { get; set; }
    public AddValueType tripColorPrmType { get; set; }

    /// <summary>
    /// Both flags are left false, as the constructor does not set them.
    /// </summary>
    public bool coloringColumns { get; set; }
    public bool autoheightHeaders { get; set; }

    /// <summary>
    /// Composite format strings: each {n} reads argument n, so the caller must pass at least one
    /// more argument than the highest index or string.Format throws FormatException. The short
    /// default {2} needs three arguments.
    /// </summary>
    public string shortViewFormat { get; set; }
    /// <summary>
    /// The default uses indexes 2, 3, 4 and 9, so it needs ten arguments; indexes that no format
    /// uses are simply skipped.
    /// </summary>
    public string normalViewFormat { get; set; }
    /// <summary>
    /// The default reaches index 11 and so needs twelve arguments. It prints argument 1, a dot,
    /// then argument 0 and a colon.
    /// </summary>
    public string detailViewFormat { get; set; }
    /// <summary>
    /// Custom DateTime pattern: two-digit day, month and year, then 24-hour hours and minutes. The
    /// dots are literal, while the colon is the culture's time separator.
    /// </summary>
    public string dateTimeFormat { get; set; }

    // поля бэнда - для режима фиксированных бэндов 
    // ключ - guid группы, значение - список бэндов
    // период трипов не отображаем, т.к. это будут обычные столбцы
    public Dictionary<Guid, List<AGFixedBandInfo>> bandsDictionary { get; set; }
    public List<PresetItem> bandsPresetsList { get; set; }

    /// <summary>
    /// Passing null to createColorArray gives a private copy of the three defaults, so changing
    /// this instance's colors never alters defaultColor or another instance.
    /// </summary>
    public ModComSettings()
    {
      // defaults
      colors = createColorArray(null);

      // Only the name gets a default; tripColorPrmType keeps default(AddValueType), whose value is
      // 0.
      tripColorPrmName = "OverspeedCount";

      // With twelve arguments, short shows only argument 2. Normal adds 3 and 4 in brackets plus
      // 9. Detail adds 1, 0, 10 and 11 and the pairs 5/7 and 6/8.
      shortViewFormat  = "{2}";
      normalViewFormat = "{2}   [{3} - {4}]   {9}";
      detailViewFormat = "{1}. {0}: {2}   [{3} - {4}]   [{10} - {11}]   {9}   ({5}: {7} - {6}: {8})";
      dateTimeFormat = "dd.MM.yy HH:mm";

      // Both band collections start empty and non-null; default bands come only from calling
      // defFixedColumns.
      bandsDictionary = new Dictionary<Guid, List<AGFixedBandInfo>>();
      bandsPresetsList = new List<PresetItem>();
    }

    /// <summary>
    /// Always returns a new array of defaultColor's length: the defaults first, then the caller's
    /// values copied over the front. Null gives the defaults, a one-element {X} gives {X, Red,
    /// Red}, and a five-element input keeps only its first three values.
    /// </summary>
    internal static int[] createColorArray(int[] colors)
    {
      int[] toReturn = new int[defaultColor.Length];
      // Copying the defaults first is what fills the slots a short input does not reach.
      defaultColor.CopyTo(toReturn, 0);

      if(colors != null)
      {
        int len = colors.Length;
        // Clamping stops Array.Copy from throwing ArgumentException when the input is longer than
        // three.
        if(len > toReturn.Length)
          len = toReturn.Length;

        // An empty input copies nothing and leaves all defaults in place.
        Array.Copy(colors, toReturn, len);
      }

      return toReturn;
    }

    /// <summary>
    /// Builds a new list of eleven top-level bands on every call, so callers may edit it freely.
    /// Each band takes the leading "RU" argument and five captions in English, Russian, Chinese,
    /// Czech and Azerbaijani order. It then holds either a nested band with the same caption layout
    /// or a column directly. Nested bands hold two AGFixedColumnInfo entries.
    /// </summary>
    public static List<AGFixedBandInfo> defFixedColumns()
    {
      var columns = new List<AGFixedBandInfo>();

        // Both columns read the same DateTime field and differ only by FixedPeriodBegin versus
        // FixedPeriodEnd. Their fifth argument is 0 then 1, a pattern every paired band below
        // repeats.
        columns.Add(new AGFixedBandInfo("RU", 
                                        "Date and time", 
                                        "Дата и время", 
                                        "日期和时间", 
                                        "Datum a čas",
                                        "Tarix və vaxt",
                                        new AGFixedBandInfo("RU"
                                                            , "Start / End"
                                                            , "Начало / Конец"
                                                            , "开始/结束"
                                                            , "Začátek / Konec"
                                                            , "Başlanğıc / Son"
                                                            , new AGFixedColumnInfo("DateTime", null, AddValueType.FixedPeriodBegin, 110, 0, 1)
                                                            , new AGFixedColumnInfo("DateTime", null, AddValueType.FixedPeriodEnd, 110, 1, 1))));

        // Duration and Speed name their fields in the first argument with a null second one and
        // default(AddValueType), unlike the Date and time pair.
        columns.Add(new AGFixedBandInfo("RU",
                                        "Duration", 
                                        "Продолжительность", 
                                        "持续时间",
                                        "Trvání",
                                        "Müddət",
                                        new AGFixedBandInfo("RU"
                                                            , "Total / Move"
                                                            , "Общая / Движения"
                                                            , "总计/移动"
                                                            , "Celkem / Pohyb"
                                                            , "Ümumi / Hərəkət"
                                                            , new AGFixedColumnInfo("TotalDuration"
                                                                                    , null
                                                                                    , default(AddValueType)
                                                                                    , 120, 0, 1)
                                                            , new AGFixedColumnInfo("MoveDuration"
                                                                                    , null
                                                                                    , default(AddValueType)
                                                                                    , 120, 1, 1))));

        columns.Add(new AGFixedBandInfo("RU",
                                        "Speed", 
                                        "Скорость",
                                        "速度",
                                        "Rychlost",
                                        "Sürət",
                                        new AGFixedBandInfo("RU"
                                                            , "Max. / Mean"
                                                            , "Макс. / Сред."
                                                            , "最大/平均值"
                                                            , "Max. / Prům."
                                                            , "Maks/ / Orta"
                                                            , new AGFixedColumnInfo("MaxSpeed"
                                                                                    , null
                                                                                    , default(AddValueType)
                                                                                    , 80, 0, 1)
                                                            , new AGFixedColumnInfo("AverageSpeed"
                                                                                    , null
                                                                                    , default(AddValueType)
                                                                                    , 80, 1, 1))));


        // Distance is the only band holding a column directly, with no nested caption band. Its
        // last two arguments are 0 and 2, where paired columns use 0 or 1 followed by 1.
        columns.Add(new AGFixedBandInfo("RU",
                                        "Distance", 
                                        "Пробег",
                                        "里程",
                                        "Vzdálenost",
                                        "Yürüş",
                                        new AGFixedColumnInfo("TotalDistance"
                                                              , null
                                                              , default(AddValueType)
                                                              , 70, 0, 2)));

        // From here on the first column argument is null and the field name moves to the second
        // argument, once for engine 1 and once for engine 2.
        columns.Add(new AGFixedBandInfo("RU",
                                        "Motohours", 
                                        "Моточасы", 
                                        "发动时数",
                                        "MH",
                                        "Motosaatlar",
                                        new AGFixedBandInfo("RU"
                                                            , "En. 1 / En. 2"
                                                            , "Дв. 1 / Дв. 2"
                                                            , "发动机1/2"
                                                            , "Mot. 1 / Mot. 2"
                                                            , "Mühərrik 1/2"
                                                            , new AGFixedColumnInfo(null
                                                                                    , "Engine1Motohours"
                                                                                    , default(AddValueType)
                                                                                    , 80, 0, 1)
                                                            , new AGFixedColumnInfo(null
                                                                                    , "Engine2Motohours"
                                                                                    , default(AddValueType)
                                                                                    , 80, 1, 1))));

        // Same engine 1 / engine 2 layout as the previous band, over the MHOnParks fields.
        columns.Add(new AGFixedBandInfo("RU", 
                                        "MH on parks", 
                                        "МЧ на ост.", 
                                        "停靠发动时数",
                                        "MH zast.",
                                        "Dayanacaqlarda motosaatlar",
                                        new AGFixedBandInfo("RU"
                                                            , "En. 1 / En. 2"
                                                            , "Дв. 1 / Дв. 2"
                                                            , "发动机1/2"
                                                            , "Mot. 1 / Mot. 2"
                                                            , "Mühərrik 1/2"
                                                            , new AGFixedColumnInfo(null
                                                                                    , "Engine1MHOnParks"
                                                                                    , default(AddValueType)
                                                                                    , 80, 0, 1)
                                                            , new AGFixedColumnInfo(null
                                                                                    , "Engine2MHOnParks"
                                                                                    , default(AddValueType)
                                                                                    , 80, 1, 1))));

        columns.Add(new AGFixedBandInfo("RU"
                                        , "Consum., l"
                                        , "Расход, л"
                                        , "消耗(升)"
                                        , "Spotřeba, l"
                                        , "Sərfiyyat, l"
                                        , new AGFixedBandInfo("RU"
                                                              , "En. 1 / En. 2"
                                                              , "Дв. 1 / Дв. 2"
                                                              , "发动机1/2"
                                                              , "Mot. 1 / Mot. 2"
                                                              , "Mühərrik 1/2"
                                                              , new AGFixedColumnInfo(null
                                                                                      , "Engine1FuelConsum"
                                                                                      , default(AddValueType)
                                                                                      , 80, 0, 1)
                                                              , new AGFixedColumnInfo(null
                                                                                      , "Engine2FuelConsum"
                                                                                      , default(AddValueType)
                                                                                      , 80, 1, 1))));

        // Repeats the engine layout; the English, Czech and Azerbaijani captions are identical
        // here.
        columns.Add(new AGFixedBandInfo("RU"
                                        , "l/100 km"
                                        , "л/100 км"
                                        , "升/100千米"
                                        , "l/100 km"
                                        , "l/100 km"
                                        , new AGFixedBandInfo("RU"
                                                              , "En. 1 / En. 2"
                                                              , "Дв. 1 / Дв. 2"
                                                              , "发动机1/2"
                                                              , "Mot. 1 / Mot. 2"
                                                              , "Mühərrik 1/2"
                                                              , new AGFixedColumnInfo(null
                                                                                      , "Engine1FuelConsumPer100km"
                                                                                      , default(AddValueType)
                                                                                      , 80, 0, 1)
                                                              , new AGFixedColumnInfo(null
                                                                                      , "Engine2FuelConsumPer100km"
                                                                                      , default(AddValueType)
                                                                                      , 80, 1, 1))));

      // The three tank bands pass null for the leading argument and for the Chinese, Czech and
      // Azerbaijani captions, and empty strings for English and Russian. Their only text is
      // therefore the nested Start / End caption.
      columns.Add(new AGFixedBandInfo(null
                                      , string.Empty
                                      , string.Empty
                                      , null
                                      , null
                                      , null
                                      , new AGFixedBandInfo("RU", "Start / End", "Нач. / Кон.", "开始/结束"
                                                            , "Prv. / Posl."
                                                            , "Baş. / Son"
                                                            , new AGFixedColumnInfo(null, "Tank1FuelLevel", AddValueType.FixedPeriodBegin, 70, 0, 1)
                                                            , new AGFixedColumnInfo(null, "Tank1FuelLevel", AddValueType.FixedPeriodEnd, 70, 1, 1))));

      // Same as the tank 1 band but over Tank2FuelLevel, with begin and end values side by side.
      columns.Add(new AGFixedBandInfo(null
                                      , string.Empty
                                      , string.Empty
                                      , null
                                      , null
                                      , null
                                      , new AGFixedBandInfo("RU", "Start / End", "Нач. / Кон.", "开始/结束"
                                                            , "Prv. / Posl."
                                                            , "Baş. / Son"
                                                            , new AGFixedColumnInfo(null, "Tank2FuelLevel", AddValueType.FixedPeriodBegin, 70, 0, 1)
                                                            , new AGFixedColumnInfo(null, "Tank2FuelLevel", AddValueType.FixedPeriodEnd, 70, 1, 1))));

      // Third and last tank band; any band added after it comes after the fuel levels in list
      // order.
      columns.Add(new AGFixedBandInfo(null
                                      , string.Empty
                                      , string.Empty
                                      , null
                                      , null
                                      , null
                                      , new AGFixedBandInfo("RU", "Start / End", "Нач. / Кон.", "开始/结束"
                                                            , "Prv. / Posl."
                                                            , "Baş. / Son"
                                                            , new AGFixedColumnInfo(null, "Tank3FuelLevel", AddValueType.FixedPeriodBegin, 70, 0, 1)
                                                            , new AGFixedColumnInfo(null, "Tank3FuelLevel", AddValueType.FixedPeriodEnd, 70, 1, 1))));

      // The list is not cached; every caller receives its own instance and its own nested objects.
      return columns;
    }
  }
}
