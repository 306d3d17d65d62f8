/*
 * Maps one UploadSchemaPart row, which holds a named chunk of bytes along with Offs and Total
 * values; ToString prints these on one line.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using DBLayer;


namespace DBLayer
{
    [Table("UploadSchemaPart")]
    public class DBUploadSchemaPart:BaseUIDEntity
    {
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime DT { get; set; }
        public string Name { get; set; }
        public byte[] Data { get; set; }
        public int Offs { get; set; }
        public int Total { get; set; }
        public override string ToString()
        {
            // For example, Name "a", Offs 0, 512 bytes and Total 2048 give "a: Offs=0, 512 bytes,
            // Total=2048".
            return $"{Name}: Offs={Offs}, {Data.Length} bytes, Total={Total}";
        }
    }
}
