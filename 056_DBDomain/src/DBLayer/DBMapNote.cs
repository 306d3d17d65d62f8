using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// A point note placed on the map for an organisation; it can be public or belong to its
    /// creator.
    /// </summary>
    [Table("MapNote")]
    public class DBMapNote : BaseLoggableEntity, IDBNote
    {
        /// <summary>
        /// Дата начала 
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime SD { get; set; }
        /// <summary>
        /// Date of end
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime? ED { get; set; }
        /// <summary>
        /// Имя файла иконки или пустая строка, если иконка по умолчанию
        /// </summary>
        public string Image { get; set; }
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
        /// Адрес
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Идентификатор группы перевозчиков
        /// </summary>
        public int IDC { get; set; }
        /// <summary>
        /// Идентификатор пользователя, который создал запись
        /// </summary>
        public int? IDUSER { get; set; }
        /// <summary>
        /// Общедоступная метка
        /// </summary>
        public bool IsPublic { get; set; }
        /// <summary>
        /// Перевозчик
        /// </summary>
        [ForeignKey("IDC"), JsonIgnore, MessagePackIgnore]
        public DBOrg Org { get; set; }
        /// <summary>
        /// Пользователь
        /// </summary>
        [ForeignKey("IDUSER"), JsonIgnore, MessagePackIgnore]
        public DBUser User { get; set; }

        /// <summary>
        /// Defaults to an empty string so that a new note never serialises a null comment.
        /// </summary>
        public string Comment { get; set; } = "";
    }
}
