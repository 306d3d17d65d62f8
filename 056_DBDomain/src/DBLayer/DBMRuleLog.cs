using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;

namespace DBLayer
{
    /// <summary>
    /// Лог сработанных правил мониторинга
    /// </summary>
    [Table("MRuleLog")]
    public class DBMRuleLog : BaseEntity
    {
        /// <summary>
        /// Идентификатор организации, которой принадлежит правило
        /// </summary>
        public int IDC { get; set; }
        /// <summary>
        /// Идентификатор правила мониторинга
        /// </summary>
        public int IDMR { get; set; }
        /// <summary>
        /// Дата/время зарегистрированного события
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime DTEvent { get; set; }
        /// <summary>
        /// Дата/время фиксации правила (создания записи лога)
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime DTCheck { get; set; }
        /// <summary>
        /// Широта
        /// </summary>
        [ConvertFromDecimal]
        public double Lat { get; set; }
        /// <summary>
        /// долгота
        /// </summary>
        [ConvertFromDecimal]
        public double Lng { get; set; }
        /// <summary>
        /// Идентификатор техники, для которой зарегистрировано событие
        /// </summary>
        public int IDCAR { get; set; }
        /// <summary>
        /// Иконка
        /// </summary>
        public string StateIcon { get; set; }
        /// <summary>
        /// -1 - не определено, 0 - правило, 1 - пользователь, 2 - система
        /// </summary>
        public int StateDefinedBy { get; set; }
        /// <summary>
        /// Заголовок
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Данные транспортного средства, для которого сработало правило
        /// </summary>
        public byte[] Content { get; set; }
        /// <summary>
        /// Параметры правила
        /// </summary>
        public string Parameter { get; set; }
        /// <summary>
        /// Тип правила
        /// </summary>
        public MRuleType RuleType { get; set; }
        /// <summary>
        /// Тип события
        /// </summary>
        public EventPointType EventType { get; set; }
        /// <summary>
        /// Длительность события
        /// </summary>
        public int Duration { get; set; }
        /// <summary>
        /// Комментарий к обработке правила
        /// </summary>
        public string ResolveComment { get; set; }
        /// <summary>
        /// IP-адрес пользователя
        /// </summary>
        public string ResolveIP { get; set; }
        /// <summary>
        /// Идентификатор пользователя, который обрабатывал правило
        /// </summary>
        public int? ResolveIDUser { get; set; }
        /// <summary>
        /// Дата обработки правила
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime? ResolveDT { get; set; }
        /// <summary>
        /// Статус обработки правила. 0 - не обработано, 1 - обработано, 2 - обработано и выгружено в MViewPRO
        /// </summary>
        public int Resolved { get; set; }
        /// <summary>
        /// Предыдущие данные для правил DataSource и AllPointsInRect
        /// </summary>
        public byte[] PreviousData { get; set; }
        /// <summary>
        /// Дополнительная информация о происхождении передачи. На данный момент только для правил типа Report
        /// </summary>
        public string RawFileInfo { get; set; }

        /// <summary>
        /// Правило мониторинга техники
        /// </summary>
        [ForeignKey("IDMR"), JsonIgnore, MessagePackIgnore]
        public DBMRule MRule { get; set; }
        /// <summary>
        /// Таблица деталей обработки события
        /// </summary>
        [InverseProperty("MRuleLog"), JsonIgnore, MessagePackIgnore]
        public List<DBMRuleLogDetail> Details { get; set; }
        /// <summary>
        /// Техника
        /// </summary>
        [ForeignKey("IDCAR"), JsonIgnore, MessagePackIgnore]
        public DBCar Car { get; set; }
    }

    /// <summary>
    /// Содержимое для DBMRuleLog.Content
    /// </summary>
    public class MRuleLogContent
    {
        /// <summary>
        /// Событие, по которому сработало правило
        /// </summary>
        public object Value { get; set; }
        /// <summary>
        /// Предыдущее событие (для правил UnitSpeedExceedance и Sensor)
        /// </summary>
        public object ValuePrev { get; set; }
        /// <summary>
        /// Показания датчиков на момент срабатывания правила
        /// </summary>
        public Dictionary<string, string> Snapshot { get; set; }

        /// <summary>
        /// конструктор по умолчанию
        /// </summary>
        public MRuleLogContent() { }
        
        /// <summary>
        /// конструктор
        /// </summary>
        public MRuleLogContent(object value, object valuePrev, Dictionary<string, string> snapshot)
        {
            // The constructor stores the three references as given, so null is kept as null and
            // the snapshot dictionary is shared with the caller rather than copied.
            Value = value;
            ValuePrev = valuePrev;
            Snapshot = snapshot;
        }
    }

    /// <summary>
    /// Содержимое для PreviousData
    /// </summary>
    public class MRuleLogPreviousData
    {
        /// <summary>
        /// Параметры правила (датчики)
        /// </summary>
        public MRuleLogPrevDataParm[] Parms { get; set; }
        /// <summary>
        /// Таблица точек
        /// </summary>
        public MRuleLogPrevDataPoint[] Items { get; set; }
    }

    /// <summary>
    /// Параметры правила (датчики)
    /// </summary>
    public class MRuleLogPrevDataParm
    {
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Тип интерпретации
        /// </summary>
        public int AddValueType { get; set; }
    }

    /// <summary>
    /// Точка
    /// </summary>
    public class MRuleLogPrevDataPoint
    {
        /// <summary>
        /// Время сообщения
        /// </summary>
        public DateTime DT { get; set; }
        /// <summary>
        /// Широта
        /// </summary>
        public double Lat { get; set; }
        /// <summary>
        /// Долгота
        /// </summary>
        public double Lng { get; set; }
        /// <summary>
        /// Значения датчиков
        /// </summary>
        public object[] Values { get; set; }
    }
}
