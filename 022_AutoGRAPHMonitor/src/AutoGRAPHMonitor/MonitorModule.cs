/*
 * Supplies a notification module to the host: default message templates with brace placeholders,
 * lists of placeholders grouped under captions, and the module's settings lifecycle. The host gets
 * fresh defaults from GetSettingsObject and repairs stored settings through
 * SettingsObjectValidate, which reuses GetSettingsObject for the default behaviour list. Apart
 * from Initialize, the remaining interface members do nothing or return null. The other classes
 * carry data between computation steps: GetValueHelpers bundles services, ComparerParams ties a
 * rule container to a parameter and caches a GUID set, and GetValueResult, PreparedMessage and
 * GetSwitchIndexesResult hold results in mostly readonly fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.XPath;
using GarraTix;

namespace AutoGRAPHMonitor;

/// ТочкаВхода
[ModuleInfo("Notifications", "Basic", "Prompt notifications for specified conditions", "Monitor")]
public class MonitorModule: IViewer, IAutoGRAPHModule
{
  /// <summary>
  /// Stays null until the host calls Initialize; nothing in this class reads it afterwards.
  /// </summary>
  protected IZennoDor shellProvider = null;

  [Translatable]
  public string str_NotFound = "Not Found";
  [Translatable]
  public string str_Error = "Error";
  [Translatable]
  public string str_NoLoaders = "Предупреждение\r\nПеренесите источники данных на страницу сразу после запуска";

  /// <summary>
  /// Brace placeholders such as {DT_NOW} stay literal here. Lines are joined with
  /// Environment.NewLine, so the separator follows the platform. Unlike the captions below, these
  /// templates carry no Translatable attribute.
  /// </summary>
  public string str_DefaultStatus =
    "Предупреждение" + Environment.NewLine +
    "{SI.Level} > {SP.IndexAddr}: {SP.Caption}" + Environment.NewLine +
    "Началось: {DT_NOW}" + Environment.NewLine +
    "Выполняется: {FTD.TimeSpan}" + Environment.NewLine +
    "Группа: {GROUP0}";

  /// <summary>
  /// SettingsObjectValidate writes this into TemplateValue whenever the stored template is null or
  /// empty.
  /// </summary>
  public string str_DefaultValue =
    "Предупреждение" + Environment.NewLine +
    "Состояние {IND0} > {VTG0}: {VTG0.VALUE}" + Environment.NewLine +
    "Началось: {DT_NOW}" + Environment.NewLine +
    "Выполняется: {FTD.TimeSpan}" + Environment.NewLine +
    "Группа: {GROUP0}";

  /// <summary>
  /// GFIn and GFOut hold identical text but are separate fields, and each one backfills only its
  /// own template property.
  /// </summary>
  public string str_DefaultGFIn =
    "Предупреждение" + Environment.NewLine +
    "{F.DESC} {F.Unit}: {T} {T.UnitOfMeasurement}" + Environment.NewLine +
    "Выполняется: {FTD.TimeSpan}" + Environment.NewLine +
    "Группа: {GROUP0}";

  public string str_DefaultGFOut =
    "Предупреждение" + Environment.NewLine +
    "{F.DESC} {F.Unit}: {T} {T.UnitOfMeasurement}" + Environment.NewLine +
    "Выполняется: {FTD.TimeSpan}" + Environment.NewLine +
    "Группа: {GROUP0}";

  [Translatable]
  public string GroupDateTimes = "Даты и время";

  /// <summary>
  /// Each item pairs a placeholder string with a caption. Where several spellings are offered, they
  /// share one string separated by \r\n, with extra format forms listed in parentheses.
  /// </summary>
  [Translatable]
  public LookUpEditItem[] VarDateTimes =
  [
    new("{DT_NOW}", "Сейчас (дата и время)"),
    new("{DATE_NOW}", "Сегодня (дата)"),
    new("{TIME_NOW}", "Текущее время (по часам)"),
    new("{TS_DATE_t1}\r\n{TS_DATE.ToYMD}\r\n(DEVTIMDMY.MDY, current.d/m/y, current.d-m-y, current.m/d/y, current.m-d-y, current.y.m.d, current.y-m-d, d/m/y, d-m-y, m/d/y, m-d-y, y.m.d, y-m-d)", "Дата записи данных (с учетом смещения, в --t1)"),
    new("{TS_TIME_t1}\r\n{TS_TIME}", "Время записи данных (с учетом смещения, в --t1)"),
    new("{FTD.TimeSpan}\r\n(D:hh:mm:ss, h:mm:ss)", "Прошедшее время с наступления события"),
  ];

  [Translatable]
  public string GroupObject = "Система и объект";

  [Translatable]
  public LookUpEditItem[] VarObject =
  [
    new LookUpEditItem("{DevName}", "Имя устройства"),
    new("{Cabinet}", "Номер текущего шкафа"),
    new("{ES}", "Номер станции"),
    new("{ZO}", "Номер зоны"),
    new("{CHISPN}", "Номер нужного канала (с учетом приоритетов)"),
    new("{CH}", "Номер канала"),
  ];

  [Translatable]
  public string GroupParameter = "Параметры модуля и действия";

  [Translatable]
  public LookUpEditItem[] VarParameter =
  [
    new("{S.GUID}", "GUID модуля"),
    new("{P.GUID}", "GUID параметра"),
    new("{SESSIONGUID}", "GUID сессии"),
    new("{LGUID}", "GUID лицензии"),
    new("{T1}\r\n{HMS(t1)}\r\n{A(t1)}\r\n{D(t1)}\r\n{H(t1)}\r\n{M(t1)}\r\n{S(t1)}\r\n{MS(t1)}", "Интервал времени от первого до последнего присутствия данных сессии (t1)"),
    new("{T2}\r\n{HMS(t2)}\r\n{A(t2)}\r\n{D(t2)}\r\n{H(t2)}\r\n{M(t2)}\r\n{S(t2)}\r\n{MS(t2)}", "Интервал времени от первого до последнего присутствия данных (t2)"),
  ];

  [Translatable]
  public string GroupValues = "Параметры значений, действия с индикаторами и ВТГ";

  [Translatable]
  public LookUpEditItem[] VarValues =
  [
    new("{F.GUID}", "GUID читающего действия (файла или доп. действия)"),
    new("{F.DESC}", "Описание читающего действия (файла или доп. действия)"),
  ];

  [Translatable]
  public string GroupAddress = "Адреса";

  [Translatable]
  public LookUpEditItem[] VarAddress =
  [
    new("{ADDR}", "Адрес события"),
  ];

  /// <summary>
  /// Built anew on every read and keyed by the group captions. The indexer initializer assigns
  /// rather than adds, so if two captions became equal (for example after translation), the later
  /// group would replace the earlier one instead of throwing.
  /// </summary>
  protected Dictionary<string, LookUpEditItem[]> Variables
  {
    get
    {
      return new()
      {
        [GroupDateTimes] = VarDateTimes,
        [GroupObject] = VarObject,
        [GroupParameter] = VarParameter,
        [GroupValues] = VarValues,
        [GroupAddress] = VarAddress
      };
    }
  }

  public virtual void Initialize(IZennoDor _shellProvider)
  {
    shellProvider = _shellProvider;
  }

  Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type s)
  {
    return null;
  }

  /// <summary>
  /// Traced cases: (ModuleSettings, Module) yields one ModIndSettings; (ModuleSettings, Device)
  /// hits the second case and yields null; (Individual, Device) leaves the switch and reaches the
  /// element branch; (ElementSettings, Module) matches nothing and yields null.
  /// </summary>
  IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor s, SettingsType t, ElementType element)
  {
    switch (t)
    {
      // Module settings are produced only for the module element; every other element asking for
      // module settings gets null. The host asks them as its individual settings (the UI module reads them so).
      case SettingsType.ModuleSettings or SettingsType.Individual or SettingsType.individualSettings when element == ElementType.Module:
        // Every call builds new objects and a new Behaviors array, so the validator can take that
        // array without sharing it with earlier results.
        return new []{new ModIndSettings
        {
          TemplateGFIn = str_DefaultGFIn,
          TemplateGFOut = str_DefaultGFOut,
          TemplateStatus = str_DefaultStatus,
          TemplateValue = str_DefaultValue,
          BGOpacity = 40,
          Behaviors = new RuleBehavior[]{
            new()
            {
              // Colours are stored as packed ARGB integers. The validator treats any array with
              // fewer than three entries as broken and replaces it with these three.
              Background = Color.FromArgb(102, 144, 201).ToArgb(),
              ID = 0
            },
            new()
            {
              Background = Color.FromArgb(255, 219, 77).ToArgb(),
              ID = 1
            },
            new()
            {
              Background = Color.FromArgb(255, 0, 0).ToArgb(),
              ID = 2
            }
          },
          StepBack = TimeSpan.FromMinutes(15),
          FinalCheckPeriod = TimeSpan.FromMinutes(2)
        }};
      case SettingsType.ModuleSettings:
        return null;
    }

    // Element settings start with an empty rule list rather than null, so validation can iterate
    // rules without a null check on fresh settings.
    // a device's rules: the elements form asks a device's individual options (the UI module reads them so)
    if ((t == SettingsType.ElementSettings || t == SettingsType.Individual) && (element == ElementType.Element || element == ElementType.Device))
    {
      return new []{new ElmIndSettings()
      {
        Rules = []
      }};
    }

    return null;
  }

  /// <summary>
  /// Only an IAutoGRAPHSettings array is inspected, and only the first ModIndSettings and first
  /// ElmIndSettings in it are repaired, in place. Any other input is returned as given with changed
  /// false. The result wraps the same object t.
  /// </summary>
  SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor s, object t, List<string> q, Guid guid)
  {
    var changed = false;

    // Captures changed from the enclosing method, so repairs made here are reported in the result.
    void FillMissedModuleParams(ModIndSettings i)
    {
      if (string.IsNullOrEmpty(i.TemplateStatus))
      {
        i.TemplateStatus = str_DefaultStatus;
      }

      if (string.IsNullOrEmpty(i.TemplateValue))
      {
        i.TemplateValue = str_DefaultValue;
      }

      if (string.IsNullOrEmpty(i.TemplateGFIn))
      {
        i.TemplateGFIn = str_DefaultGFIn;
      }

      if (string.IsNullOrEmpty(i.TemplateGFOut))
      {
        i.TemplateGFOut = str_DefaultGFOut;
      }

      // Only an exact zero is replaced, with the same 40 that GetSettingsObject uses; other
      // values, including negative ones, are kept.
      if (i.BGOpacity == 0)
      {
        i.BGOpacity = 40;
      }

      if (i.Behaviors == null || i.Behaviors.Length < 3)
      {
        // Shorter or missing behaviour arrays are replaced wholesale by the three defaults (PelriMex 0,
        // 1, 2), discarding any custom colours already stored. Only this repair and the rule fixes
        // below set the changed flag; template, opacity and period fills do not.
        i.Behaviors = ((IAutoGRAPHModule)this).GetSettingsObject(null, SettingsType.ModuleSettings, ElementType.Module).OfType<ModIndSettings>().First().Behaviors;
        changed = true;
      }

      TimeSpan a;
      // Example: a StepBack of 30 seconds has TotalMinutes 0.5 and becomes one minute, while 90
      // seconds is kept. A zero span also becomes one minute, not the 15 or 2 minutes of the
      // defaults.
      if ((a = i.StepBack).TotalMinutes < 1)
      {
        i.StepBack = TimeSpan.FromMinutes(1);
      }

      if ((a = i.FinalCheckPeriod).TotalMinutes < 1)
      {
        i.FinalCheckPeriod = TimeSpan.FromMinutes(1);
      }
    }

    void FillMissedElementParams(ElmIndSettings i)
    {
      // A null rule list stays null here. Only GetSettingsObject starts element settings with an
      // empty list.
      if (i.Rules == null)
      {
        return;
      }

      foreach (var item in i.Rules)
      {
        var j = item;
        // Each rule still holding Guid.Empty receives a new GUID, and the repair is reported
        // through changed.
        if (j.ID == Guid.Empty)
        {
          j.ID = Guid.NewGuid();
          changed = true;
        }

        // A schedule without items is switched off and given seven entries, each built as (false,
        // int.MaxValue). A rule whose Schedule is itself null is left as it is.
        if (j.Schedule != null && j.Schedule.Items == null)
        {
          j.Schedule.Enabled = false;
          j.Schedule.Items = Enumerable.Range(0, 7).Select(_ => new RuleSettingScheduleItem(false, int.MaxValue)).ToArray();
          changed = true;
        }
      }
    }

    if (t is IAutoGRAPHSettings[] ss)
    {
      var moduleSettings = ss.OfType<ModIndSettings>().FirstOrDefault();
      if (moduleSettings != null)
      {
        FillMissedModuleParams(moduleSettings);
      }

      var elmSettings = ss.OfType<ElmIndSettings>().FirstOrDefault();
      if (elmSettings != null)
      {
        FillMissedElementParams(elmSettings);
      }
    }

    return new SettingsValidateResult(changed, t);
  }

  public virtual void FireChanges(IZennoDor _shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
  {
  }

  void IAutoGRAPHModule.ImportSettings(ElementType s, string t, Dictionary<string, string> dict, object ss, object elmInDataParam, ref object destinUserSP, ref object destinSI, ref object destinGI, ref object destinGFI, int ni)
  {
  }

  void IAutoGRAPHModule.ImportSettings(ElementType obj, string s, Dictionary<string, Dictionary<string, ElementImportData>> t, object a, object _par, ref object ss, ref object gi, ref object fi, ref object abcFi, int i1)
  {
  }

  /// Закрытие информационного модуля
  public virtual void Close(IZennoDor shellProvider)
  {
  }

  IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor s, Guid id)
  {
    return null;
  }

  void IViewer.InvalidSources(IZennoDor s, SourceChangeType t, Guid guid)
  {
  }
}

/// <summary>
/// Gathers shared services for value computation into one object. The constructor stores each
/// argument as given, with no null checks.
/// </summary>
public class GetValueHelpers
{
  public readonly Func<Coordinates, string> GetAddress;
  public readonly IDataViewerFormatters DataViewerFormatters;
  public readonly IZennoDor ShellProvider;
  public readonly InitComputeInfo InitComputeInfo;
  public readonly IDisposable AddrBase;

  public GetValueHelpers(IZennoDor shellProvider, Func<Coordinates, string> getAddress, IDataViewerFormatters dataViewerFormatters, InitComputeInfo initComputeInfo, IDisposable addrBase)
  {
    ShellProvider = shellProvider;
    GetAddress = getAddress;
    InitComputeInfo = initComputeInfo;
    DataViewerFormatters = dataViewerFormatters;
    AddrBase = addrBase;
  }
}

public partial class ComparerParams: ValidatorParams
{
  public readonly RuleContainer RuleContainer;
  public readonly RuleSetting Rule;
  public readonly GetValueHelpers Helpers;
  private HashSet<Guid> _hashSet;

  /// <summary>
  /// The base class receives the container's SwitchStatuses. Rule is read from container.Rule once,
  /// here, rather than on each access.
  /// </summary>
  public ComparerParams(RuleContainer container, DevPrmInfo parm, GetValueHelpers helpers) : base(parm, container.SwitchStatuses)
  {
    RuleContainer = container;
    Helpers = helpers;
    Rule = container.Rule;
  }

  /// <summary>
  /// The first call builds the set from the element type mapped from s and stores it. Every later
  /// call returns that same instance.
  /// </summary>
  internal HashSet<Guid> GetGuids(StatusesDefinedType s) => _hashSet ?? (_hashSet = GetGuids(Extenders.ToElementType(s)));
}

public sealed class GetValueResult
{
  /// <summary>
  /// Shared instance with an empty caption and no image; IsEmpty is true for it while its ID stays
  /// null.
  /// </summary>
  public static readonly GetValueResult Empty = new("", 0, null, null);
  public readonly string Caption;
  public readonly Image Image;
  public readonly string ImageName;
  public readonly StatusesDefinedType definedBy;
  /// <summary>
  /// ID is the only writable member, and a non-null value makes IsEmpty false.
  /// </summary>
  public Guid? ID;

  public GetValueResult(string caption, StatusesDefinedType definedBy = 0, string imageName = null, Image image = null)
  {
    Caption = caption;
    Image = image;
    ImageName = imageName;
    this.definedBy = definedBy;
  }

  /// <summary>
  /// All five conditions must hold. A null Caption fails the first comparison, so a result with a
  /// null caption does not count as empty.
  /// </summary>
  public bool IsEmpty => Caption == "" && string.IsNullOrEmpty(ImageName) && ID == null && definedBy == 0 && Image == null;
}

public class PreparedMessage
{
  public readonly string Subject;
  public readonly string Message;
  public readonly string FileName;
  public readonly string DataItemName;

  public PreparedMessage(string subject, string message, string fileName = null, string dataItemName = null)
  {
    Subject = subject;
    Message = message;
    FileName = fileName;
    DataItemName = dataItemName;
  }

  /// <summary>
  /// Joins the four fields with single spaces, and null fields print as nothing. For example,
  /// subject "A", message "B" and no file or item name give "A B" followed by two trailing spaces.
  /// </summary>
  public override string ToString()
  {
    return $"{Subject} {Message} {FileName} {DataItemName}";
  }
}

public class GetSwitchIndexesResult
{
  public readonly DevPrmInfo Parm;
  public readonly SwitchPointInfo[] Items;
  public readonly SwitchPointInfo ActiveLastSwitchPoint;
  public readonly RuleContainer RuleContainer;

  /// <summary>
  /// ToArray enumerates items once, so later changes to the source sequence do not appear in Items.
  /// Parm and RuleContainer are read from parms at construction.
  /// </summary>
  public GetSwitchIndexesResult(IEnumerable<SwitchPointInfo> items, ComparerParams parms, SwitchPointInfo activeLastSwitchPoint)
  {
    Parm = parms.Parm;
    Items = items.ToArray();
    RuleContainer = parms.RuleContainer;
    ActiveLastSwitchPoint = activeLastSwitchPoint;
  }
}
