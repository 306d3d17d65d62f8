using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// One row for each export run of an organisation to the outside system.
    /// </summary>
    [Table("SyncLog")]
    public class DBSyncLog : BaseUIDEntity
    {
        /// <summary>
        /// Owning organisation.
        /// </summary>
        public int IDC { get; set; }
        /// <summary>
        /// Дата/время выгрузки
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime DT { get; set; } = DateTime.UtcNow;
        /// <summary>
        /// Выгрузка (с момента последней синхронизации или полная)
        /// </summary>
        public bool Pull { get; set; } = true;
        /// <summary>
        /// Результат операции
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// Источник данных MViewPRO
        /// </summary>
        public string Host { get; set; }
        /// <summary>
        /// Дополнительная информация
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Организация/группа, которой принадлежит объект
        /// </summary>
        [ForeignKey("IDC"), JsonIgnore, MessagePackIgnore]
        public DBOrg Org { get; set; }

    }
}
