using GarraTix;
using FastReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutoGraphReports
{
  public class SheduledTasksList
  {

    /// <summary>
    /// Список начатых и выполняемых задач
    /// </summary>
    private List<SheduleTask> _TasksList;

    /// <summary>
    /// Список задач
    /// </summary>
    public List<SheduleTask> TasksList { get { return _TasksList; } set { _TasksList = value; } }

    /// <summary>
    /// Initializes a new instance of the <see cref="SheduledTasksList"/> class.
    /// </summary>
    public SheduledTasksList()
    {
      // Starts empty so callers can add tasks without a null check.
      TasksList = new List<SheduleTask>();
    }

  }

  /// <summary>
  /// Запланированный отчет
  /// </summary>
  public class SheduledReport 
  {
    /// <summary>
    /// Public static and writable, so these texts can be replaced at runtime, and each change
    /// applies to all reports.
    /// </summary>
    public static String str_ReportNotFound = "Report file not found";
    public static String str_Arbitrary = "Arbitrary";
    public static String str_From = "from";
    public static String str_To = "to";
    public static string str_Min = "мин";
    public static string str_CurrentDay = "сегодня";
    public static string str_CurrentWeek = "текущая неделя";
    public static string str_CurrentMonth = "текущий месяц";
    public static string str_PreviousDay = "вчера";
    public static string str_PreviousWeek = "прошлая неделя";
    public static string str_PreviousMonth = "прошлый месяц";
    /// <summary>
    /// The status texts are wrapped in double braces, so string.Format turns each pair into a
    /// single literal brace. The texts with a {0} placeholder expect one argument, such as the
    /// device list or the error text.
    /// </summary>
    public static string str_ReportNotSet = "{{Report is null, please select report}}";
    public static string str_ListOfTransportNotSet = "{{Device is null, please select device}}";

    public static string str_ReportPeriodError = "{{Error building period, can not build specified report period}}";
    public static string str_DevicesNotFound = "{{Devices not found: {0}}}";
    public static string str_FailedToLoadTemplate = "{{Failed loadig template, error: {0}}}";
    public static string str_ExportError = "{{Export error, error: {0}}}";
    public static string str_Format= "Format";
    public static string str_Task = "Task";
    public static string str_ErrorText;
    public static string str_ErrorTextBySystem;
    /// <summary>
    /// Ссылка на репорт, по которой мы сразу можем найти шаблон в списке fr4 файлов
    /// </summary>
    private String _ReportID;

    /// <summary>
    /// Тип периода отчета
    /// </summary>
    private ReportPeriodTypes _ReportPeriodType;

    /// <summary>
    /// Сдвиг начала периода в минутах
    /// </summary>
    private int _ShiftTimeS;

    /// <summary>
    /// Длительность периода или сдвиг конца периода в минутах
    /// </summary>
    private int _ShiftTimeE;
    
    /// <summary>
    /// Тип получаемых данных
    /// </summary>
    private BinDataTypes _BinDataType;

    /// <summary>
    /// Если true - поездки в файлах будут перенумерованы, чтобы не было
    /// одинаковых Id поездок.
    /// </summary>
    private Boolean _TripsSeparate;

    /// <summary>
    /// Загружать карты в отчет
    /// </summary>
    private Boolean _LoadMaps;

    /// <summary>
    /// Формат экспортируемого файла
    /// </summary>
    private ReportExportFormat _ExportFormat;

    /// <summary>
    /// Список объектов, выбранных для получения данных, чтобы добавлять объекты для отчетов
    /// </summary>
    private List<Guid> _GuidsList;

    /// <summary>
    /// Сообщение об ошибке для сохранения пользователю
    /// </summary>
    private String _ErrorMessage = null;

    public String ReportID { get { return _ReportID; } set { _ReportID = value;} }
    public ReportPeriodTypes ReportPeriodType { get { return _ReportPeriodType; } set { _ReportPeriodType = value; } }
    public int ShiftTimeS { get { return _ShiftTimeS; } set { _ShiftTimeS = value; } }
    public int ShiftTimeE { get { return _ShiftTimeE; } set { _ShiftTimeE = value; } }
    public BinDataTypes BinDataType { get { return _BinDataType; } set { _BinDataType = value; } }
    public Boolean TripsSeparate { get { return _TripsSeparate; } set { _TripsSeparate = value; } }
    /// <summary>
    /// Defaults to 1 and is copied along with TripsSeparate.
    /// </summary>
    public int TripsSeparateIndex { get; set; } = 1;
    public Boolean LoadMaps { get { return _LoadMaps; } set { _LoadMaps = value; } }
    public ReportExportFormat ExportFormat { get { return _ExportFormat; } set { _ExportFormat = value; } }
    /// <summary>
    /// Drops the first four characters of the enum name, so each ReportExportFormat member needs a
    /// four-character prefix. A member name shorter than four characters makes Substring throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public String ExportFormatStr { get { return ExportFormat.ToString().Substring(4); } }
    public List<Guid> GuidsList { get { return _GuidsList; } set { _GuidsList = value; } }
    public String ErrorMessage { get { return _ErrorMessage; } set { _ErrorMessage = value; } }
    /// <summary>
    /// Copy constructor. ErrorMessage is not copied and starts as null in the new report.
    /// </summary>
    public SheduledReport(SheduledReport report)
    {
      ReportID = report.ReportID;
      ExportFormat = report.ExportFormat;
      ReportPeriodType = report.ReportPeriodType;
      ShiftTimeS = report.ShiftTimeS;
      TripsSeparate = report.TripsSeparate;
      // The list is shared rather than copied, so adding or removing GUIDs through either report
      // changes both.
      GuidsList = report.GuidsList;
      TripsSeparateIndex = report.TripsSeparateIndex;
      LoadMaps = report.LoadMaps;
      BinDataType = report.BinDataType;
      ShiftTimeE = report.ShiftTimeE;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="SheduledReport"/> class.
    /// </summary>
    public SheduledReport()
    {
      GuidsList = new List<Guid>();
      // A new report defaults to the RPT_Diff period type with an empty device list, so GuidsList
      // is never null unless a caller assigns null.
      ReportPeriodType = ReportPeriodTypes.RPT_Diff;
    }

  }

}
