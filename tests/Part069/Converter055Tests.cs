using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Npgsql;
using Tests.Data;
using Xunit;

namespace Tests.Part069
{
    /// <summary>
    /// Part 055: the conversion step to the LZ4 format (Converter_ToLZ4) on the file cache, in temporary
    /// tables of this machine's PostgreSQL.
    /// </summary>
    [Collection("PostgreSQL")]
    public class Converter055Tests
    {
        private static byte[] GZip(string text)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress))
                {
                    var b = Encoding.UTF8.GetBytes(text);
                    gz.Write(b, 0, b.Length);
                }
                return ms.ToArray();
            }
        }

        private static List<byte[]> ConvertCache(params byte[][] cached)
        {
            using (var c = PostgresFactAttribute.Maintenance())
            {
                c.Open();
                using (var tr = c.BeginTransaction())
                {
                    using (var cmd = new NpgsqlCommand("create temp table \"Org\" (\"ID\" int); create temp table \"BinaryFileCache\" (\"ID\" int, \"Data\" bytea)", c, tr))
                        cmd.ExecuteNonQuery();
                    for (int i = 0; i < cached.Length; i++)
                        using (var cmd = new NpgsqlCommand("insert into \"BinaryFileCache\" values (@id, @data)", c, tr))
                        {
                            cmd.Parameters.AddWithValue("id", i + 1);
                            cmd.Parameters.AddWithValue("data", cached[i]);
                            cmd.ExecuteNonQuery();
                        }

                    new ZennoDor.Converter_ToLZ4(Path.GetTempPath()).Convert(tr, _ => { });

                    var rows = new List<byte[]>();
                    using (var cmd = new NpgsqlCommand("select \"Data\" from \"BinaryFileCache\" order by \"ID\"", c, tr))
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                            rows.Add((byte[])r[0]);
                    tr.Rollback();
                    return rows;
                }
            }
        }

        [PostgresFact]
        public void CachedFile_GZip_IsStoredAsItsLengthThenOneLz4Block()
        {
            string text = string.Concat(Enumerable.Repeat("0001001;55.75;37.61;", 50));

            byte[] data = ConvertCache(GZip(text)).Single();

            int length = BitConverter.ToInt32(data, 0);
            Assert.Equal(Encoding.UTF8.GetByteCount(text), length);
            var unpacked = new byte[length];
            LZ4.LZ4Codec.Decode(data, 4, data.Length - 4, unpacked, 0, length, true);
            Assert.Equal(text, Encoding.UTF8.GetString(unpacked));
        }

        [PostgresFact]
        public void CachedFile_NotGZip_DropsTheWholeCache()
        {
            Assert.Empty(ConvertCache(GZip("kept if all were readable"), Encoding.UTF8.GetBytes("plain")));
        }
    }
}
