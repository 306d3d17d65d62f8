using System;
using System.Linq;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHMonitor
{
  public class ItemContainer
  {
    public static readonly PropType[] AllowedPropTypes;
    public readonly Guid SchemaID;    // идентификатор схемы инструментария последовательной обработки или другого параметра определяемого ядром, добавляемого к значениям параметров, читаемых с приёмника или анализаторов, так чтобы идентифицировать какому изделию принадлежит считанное значение схемы инструментария последовательной обработки
    public string SchemaName;        // имя схемы инструментария последовательной обработки или другого параметра определяемого ядром, добавляемого к значениям параметров, читаемых с приёмника или анализаторов, так чтобы идентифицировать какому изделию принадлежит считанное значение
    public int DataCounter;
    public int IDCAR;
    public int IDC;           // the organisation the device belongs to (071 sets it from the rule's car)
    public readonly int Serial; // серийный номер изделия, по нему идентифицируется и заносится и читается информация из базы данных
    public readonly Guid ElementID;  // идентификатор подразделения - организационной структуры на предприятии
    public OnlineInfo OnlineInfo;
    public DateTime LastDataTime; // дата последнего опроса всех связанных с ним устройств в течении периода просмотра (за исключением алгоритмов аккумуляции)
    public Coordinates LastCoords;
    public DateTime LastUDT;      // вроде как время регистрации последнего считывания значений всеми связанными с ним устройствами 
    public Dictionary<string, object> Props; // changed types of elements because MessagePack cause to array for define read the array from client
    public readonly string[] VisibleProps;
    public DateTime LastCheckInvoked; // время проверки условий контроля в правилах с момента последней проверки всех усалвий контроля в привязанных к изделию счётчикам
    public DateTime LastRequested;
    public readonly Dictionary<Guid, RuleContainer> RulesTabular = new Dictionary<Guid, RuleContainer>();
    public readonly Dictionary<Guid, RuleContainer> RulesFinal   = new Dictionary<Guid, RuleContainer>();
    public readonly RuleValueAccumulator tabularAccumulator = new RuleValueAccumulator();
    public readonly RuleValueAccumulator finalAccumulator   = new RuleValueAccumulator();
    public readonly Dictionary<Guid, SwitchPointInfo> IncompletedRules = new Dictionary<Guid, SwitchPointInfo>();
    public readonly Dictionary<DateTime, string> EventPoints = new Dictionary<DateTime, string>(); // идентификатор изделия и время срабатывания правила контроля.
    /// <summary>
    /// Keeps only the 4 most recent points.
    /// </summary>
    public readonly ItemValueAccumulator SlidingValues = new ItemValueAccumulator(4);
    public TimeSpan backPeriod = TimeSpan.Zero; // параметр PERIOD__ для счётчика
    public readonly Dictionary<string, DevPrmInfo> ParmsTabular; // редактор устройств, считающих данные (анализаторов и приёмников) - список устройств, связанных с изделием

    internal RuleExecuteType ExecuteType;
    private readonly Dictionary<Guid, DateTime> lastRuleChecks = new Dictionary<Guid, DateTime>();

    public ItemContainer( Guid schemaUID, string schemaName, Guid elementID, int serial, TimeSpan maxBackPeriod, RuleExecuteType execType, Dictionary<string,object> props, string[] visiblePropNames, Dictionary<string,DevPrmInfo> parmsTabular = null )
    {
      SchemaID    = schemaUID;
      SchemaName  = schemaName;
      ElementID   = elementID;
      Serial      = serial;
      backPeriod = maxBackPeriod;
      // Starts the last data time one back period in the past, so the first read covers the whole
      // period.
      LastDataTime = DateTime.Now.Subtract( backPeriod );
      VisibleProps = visiblePropNames;
      ExecuteType = execType;
      Props       = props;
      ParmsTabular = parmsTabular;
    }

    /// <summary>
    /// проверка, что обрабатываемая запись ранее зафиксированного состояния изделия по заданному правилу контроля не обрабатывалась в рамках заданного периода идущих подряд обработок. Если правило контроля обрабатывается не в рамках заданного периода, то запись об обработке сохраняется, в противном случае перезаписывается более свежей записью. Т.е. на период отсечки принимается результат предшествующей обработки за единственный в рамках отсечки
    /// </summary>
    /// <param name="ruleID"></param>
    /// <returns></returns>
    public bool isTooFast( Guid ruleID, TimeSpan ignorePeriod )
    {
      var udt = DateTime.Now;

      lock( lastRuleChecks )
        if( lastRuleChecks.TryGetValue( ruleID, out DateTime lastUdt ))
        {
          // The timestamp is refreshed only when the check is let through, so calls that keep
          // coming inside the window do not extend it.
          if( udt.Subtract( lastUdt ) >= ignorePeriod )
            lastRuleChecks[ ruleID ] = udt;
          else
            return true;
        }
        else
          lastRuleChecks.Add( ruleID, udt );
      return false;
    }

    /// <summary>
    /// При нажатии кнопки "apply" - deprecate method
    /// </summary>
    /// <param name="from"></param>
    public void UpdateFrom( ItemContainer from )
    {
      RulesTabular.Clear();
      foreach( var t in from.RulesTabular )
        RulesTabular.Add( t.Key, t.Value );
      RulesFinal.Clear();
      foreach( var t in from.RulesFinal )
        RulesFinal.Add( t.Key, t.Value );
    }

    /// <summary>
    /// Обновляем состояние правил. Вроде как для просмотра в мини-таблице 
    /// </summary>
    /// <param name="rules"></param>
    public void UpdateStates( Dictionary< Guid, bool > rules )
    {
      foreach( var hk in rules )
      {
        if( RulesTabular.TryGetValue( hk.Key, out RuleContainer rc ))
          rc.State = hk.Value;
        if( RulesFinal.TryGetValue( hk.Key, out rc ))
          rc.State = hk.Value;
      }
    }
    /// <summary>
    /// Serial is combined by XOR, so it does not mix well into the hash; Equals is not overridden,
    /// so equality stays by reference.
    /// </summary>
    public override int GetHashCode() => SchemaID.GetHashCode() ^ ElementID.GetHashCode() ^ Serial;
  }
}
