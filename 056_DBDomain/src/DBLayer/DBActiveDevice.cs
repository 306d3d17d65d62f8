using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
    /// <summary>
    /// A snapshot of the active devices at DT (table "ActiveDevice"), Data as text.
    /// </summary>
    [Table("ActiveDevice")]
    public class DBActiveDevice : BaseUIDEntity
    {
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime DT { get; set; }
        public string Data { get; set; }
    }
}
