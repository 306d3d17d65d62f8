using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// A stage note for one vehicle over a day, ordered within its stage by Idx.
    /// </summary>
    [Table("Note")]
    public class DBNote : BaseLoggableEntity, IDBNote
    {
        /// <summary>
        /// Foreign key to the vehicle; see Car below.
        /// </summary>
        public int IDCAR { get; set; }
        /// <summary>
        /// День
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime SD { get; set; }
        /// <summary>
        /// Окончание дня
        /// </summary>
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime? ED { get; set; }
        /// <summary>
        /// Иконка состояния
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Этап
        /// </summary>
        public string Stage { get; set; }
        /// <summary>
        /// Подэтап
        /// </summary>
        public string StageItem { get; set; }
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
        /// Address
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// Severity
        /// </summary>
        public NoteSeverity Severity { get; set; }
        /// <summary>
        /// State
        /// </summary>
        public bool State { get; set; }
        /// <summary>
        /// Порядковый номер в этапе
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// Техника
        /// </summary>
        [ForeignKey("IDCAR"), JsonIgnore, MessagePackIgnore]
        public DBCar Car { get; set; }
        /// <summary>
        /// Название тс. Устанавливается в STGRSLazyHelper.ExpandDBNote в процессе экспорта
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public string CarName { get; set; }
        /// <summary>
        /// UID тс. Устанавливается в STGRSLazyHelper.ExpandDBNote в процессе экспорта
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public Guid CarUID { get; set; }
        /// <summary>
        /// Иконка тс. Устанавливается в STGRSLazyHelper.ExpandDBNote в процессе экспорта
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public string CarImage { get; set; }
        /// <summary>
        /// Цвет иконки тс. Устанавливается в STGRSLazyHelper.ExpandDBNote в процессе экспорта
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public string CarImageColor { get; set; }
        /// <summary>
        /// signature that uniquely identify notes (is considered in the grouping)
        /// </summary>
        /// <param name="sd"></param>
        /// <param name="ed"></param>
        /// <returns></returns>
        public string getSignature(DateTime sd, DateTime ed)
        {
            // The key holds vehicle, stage, both bounds to the second and the index. For example,
            // car 15, stage "A", 2024-01-02 08:00 to 09:30, index 3 gives
            // "15-A-20240102-080000-20240102-093000-3". Sd and ed are passed in, so the caller
            // picks the grouping bounds instead of SD and ED.
            return $"{IDCAR}-{Stage}-{sd:yyyyMMdd-HHmmss}-{ed:yyyyMMdd-HHmmss}-{Idx}";
        }
        /// <summary>
        /// Цвет
        /// </summary>
        [NotMapped, MessagePackIgnore]
        public string Color
        {
            // Computed on every read and not mapped, so it is never stored.
            get
            {
                // Unknown severity values fall back to the Normal colour.
                switch (Severity)
                {
                    // Normal and the default case share the same colour.
                    case NoteSeverity.Normal: return "silver";
                    // Warning uses an olive hex code rather than a named colour.
                    case NoteSeverity.Warning: return "#808000";
                    // Error is shown in red.
                    case NoteSeverity.Error: return "red";
                    // Keeps the colour defined if new severity values are added.
                    default: return "silver";
                }
            }
        }
    }
}
