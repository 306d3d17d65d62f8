using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DryIoc;
using MsgPack.Serialization;
using Npgsql;
using Polenter.Serialization;
using Tests.Common;
using Xunit;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

namespace Tests.Part055
{
    /// <summary>
    /// Part 055: the conversion steps to the LZ4 format (Converter_ToLZ4, on the file cache), to MessagePack
    /// (Converter_ToMsgPack, on a device row) and the clearing of stored assemblies (Converter_ClearAssemblies, on an
    /// organisation row), in temporary tables of this machine's PostgreSQL.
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
        public void DeviceStoredAsXlz_IsStoredAsMessagePack()
        {
            MigratedDatabase.EnsureDatabase();
            var before = GlobalSettings.Container;
            var container = new Container();
            GlobalSettings.Container = container;
            try
            {
                container.UseAGSpecific();
                var element = new ZennoDor.ElementStore { GUID = Guid.NewGuid() };
                // the XLZ format: the store as SharpSerializer XML, then its length and one LZ4 block
                byte[] xml;
                using (var ms = new MemoryStream())
                {
                    new SharpSerializer(GlobalSettings.getSerializerXmlSettings()).Serialize(element, ms);
                    xml = ms.ToArray();
                }
                byte[] xlz = BitConverter.GetBytes(xml.Length).Concat(LZ4.LZ4Codec.Encode(xml, 0, xml.Length)).ToArray();

                byte[] converted;
                using (var c = new NpgsqlConnection(PostgresFactAttribute.ConnectionString))
                {
                    c.Open();
                    using (var tr = c.BeginTransaction())
                    {
                        using (var cmd = new NpgsqlCommand("create function getutcdate() returns timestamp as 'select now() at time zone ''utc''' language sql;"
                            + "create temp table \"Org\" (\"ID\" int); create temp table \"MRuleLog\" (id int, \"Content\" bytea, \"PreviousData\" bytea);"
                            + "create temp table \"BinaryFileCache\" (\"ID\" int, \"Data\" bytea);"
                            + "create temp table \"GeoObject\" (id int, \"Type\" int, \"ConfigStore\" bytea, \"_Updated\" timestamp, value bytea, valuebuffer bytea);"
                            + string.Concat(new[] { "Cars", "Implement", "Driver" }.Select(t => $"create temp table \"{t}\" (id int, \"Type\" int, \"ConfigStore\" bytea, \"_Updated\" timestamp);"))
                            + "insert into \"Cars\" values (1, 1, @store, null)", c, tr))
                        {
                            cmd.Parameters.AddWithValue("store", xlz);
                            cmd.ExecuteNonQuery();
                        }

                        new ZennoDor.Converter_ToMsgPack(Path.GetTempPath()).Convert(tr, _ => { });

                        using (var cmd = new NpgsqlCommand("select \"ConfigStore\" from \"Cars\"", c, tr))
                            converted = (byte[])cmd.ExecuteScalar();
                        tr.Rollback();
                    }
                }

                var back = MessagePackSerializer.Get<ZennoDor.ElementStore>(container.Resolve<SerializationContext>()).UnpackSingleObject(converted);
                Assert.Equal(element.GUID, back.GUID);
            }
            finally
            {
                GlobalSettings.Container = before;
            }
        }

        [PostgresFact]
        public void OrganisationOfAnOldScheme_IsStampedWithTheCurrentVersion()
        {
            var before = GlobalSettings.Container;
            var container = new Container();
            GlobalSettings.Container = container;
            try
            {
                container.UseAGSpecific();
                using (var c = PostgresFactAttribute.Maintenance())
                {
                    c.Open();
                    using (var tr = c.BeginTransaction())
                    {
                        // the columns as the migrations name them ("ID", not id)
                        using (var cmd = new NpgsqlCommand("create temp table \"Org\" (\"ID\" int, \"UID\" uuid, \"Name\" text, \"ConfigStore\" bytea);"
                            + "create temp table \"Cars\" (\"ID\" int, \"UID\" uuid, \"Type\" int, \"Name\" text, \"ConfigStore\" bytea, \"IDC\" int);"
                            + "insert into \"Org\" values (1, @uid, 'Farm', @store)", c, tr))
                        {
                            cmd.Parameters.AddWithValue("uid", Guid.NewGuid());
                            cmd.Parameters.AddWithValue("store", new ZennoDor.SchemeStore().Serialize());
                            cmd.ExecuteNonQuery();
                        }

                        new ZennoDor.Converter_ClearAssemblies().Convert(tr, _ => { });

                        using (var cmd = new NpgsqlCommand("select \"ConfigStore\" from \"Org\"", c, tr))
                            Assert.Equal(WebConsts.CurrentVersionText, ((byte[])cmd.ExecuteScalar()).Deserialize<ZennoDor.SchemeStore>().CreatedByVersion);
                        tr.Rollback();
                    }
                }
            }
            finally
            {
                GlobalSettings.Container = before;
            }
        }

        [PostgresFact]
        public void CachedFile_NotGZip_DropsTheWholeCache()
        {
            Assert.Empty(ConvertCache(GZip("kept if all were readable"), Encoding.UTF8.GetBytes("plain")));
        }
    }
}
