using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;

namespace DBLayer
{
    /// <summary>
    /// Packed summary of a data file, keyed by its file name (table "BinaryFileCache").
    /// </summary>
    [Table("BinaryFileCache")]
    public class DBBinaryFileCache : BaseEntity
    {
        public string FileName { get; set; }
        public byte[] Data { get; set; }

        [ConvertKind(DateTimeKind.Utc)]
        public DateTime LastUpdated { get; set; }
    }
}
