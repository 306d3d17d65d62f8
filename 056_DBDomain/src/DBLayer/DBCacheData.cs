using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// Cached computed data of a car under a key (table "CacheData"), e.g. area polygons.
    /// </summary>
    [Table("CacheData")]
    public class DBCacheData : BaseLoggableEntity
    {
        public int? IDCAR { get; set; }
        public string CacheKey { get; set; }
        public byte[] Data { get; set; }

        [ForeignKey("IDCAR"), JsonIgnore, MessagePackIgnore]
        public DBCar Car { get; set; }
    }
}
