using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// запись в таблице детализации обработки лога правил мониторинга
    /// </summary>
    [Table("MRuleLogDetail")]
    public class DBMRuleLogDetail:BaseEntity
    {
        /// <summary>
        /// Stored as UTC through ConvertKind, like the other dates in this log.
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime DT { get; set; }
        /// <summary>
        /// Foreign key to the rule log entry that this delivery attempt belongs to; it matches
        /// Details on DBMRuleLog.
        /// </summary>
        public int IDMRL { get; set; }
        /// <summary>
        /// Nullable, so a delivery to a bare address or phone with no user account can still be
        /// recorded.
        /// </summary>
        public int? IDUSER { get; set; }
        /// <summary>
        /// email-адрес или телефон получателя
        /// </summary>
        public string Target { get; set; }
        /// <summary>
        /// The channel used for this one attempt; the statistics classes group counts by this
        /// value.
        /// </summary>
        public NotifyType NotifyType { get; set; }
        /// <summary>
        /// информация о результате обработки
        /// </summary>
        public string Result { get; set; }
        /// <summary>
        /// Navigation properties are left out of JSON and MessagePack, so serialised rows carry
        /// only the key values.
        /// </summary>
        [ForeignKey("IDUSER"), JsonIgnore, MessagePackIgnore]
        public DBUser User { get; set; }
        [ForeignKey("IDMRL"), JsonIgnore, MessagePackIgnore]
        public DBMRuleLog MRuleLog { get; set; }
        
    }
}
