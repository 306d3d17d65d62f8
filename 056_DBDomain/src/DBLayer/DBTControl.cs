using DBLayer;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;


namespace DBLayer
{
    /// <summary>
    /// Обычно повторяет данные из TStatus.
    /// Используется для тех случаев, когда невыгодно хранить временные ряды в замороченном варианте.
    /// На каждый пакет мы потратим 12 байт на каждый параметр. Но в особых случаях можно будет сэкономить.
    /// </summary>
    [Table("TControl")]
    public class DBTControl:BaseLoggableEntity
    {
        /// <summary>
        /// Each row belongs to one car through IDCAR, which is also the foreign key for Car below.
        /// </summary>
        public int IDCAR { get; set; }
        /// <summary>
        /// Тип контроля
        /// </summary>
        public TControlType IDT { get; set; }
        /// <summary>
        /// Stored and read back as UTC, so callers should pass UTC times rather than local ones.
        /// </summary>
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime DT { get; set; }
        /// <summary>
        /// Какой именно параметр контроля
        /// </summary>
        public string Parameter { get; set; }
        /// <summary>
        /// Значение параметра
        /// </summary>
        [EntityFramework.Extensions.ConvertFromDecimal]
        public double Value { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Navigation only: it is left out of JSON and MessagePack so that serialising a reading
        /// never pulls in the whole car.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDCAR")]
        public DBCar Car { get; set; }
    }
}
