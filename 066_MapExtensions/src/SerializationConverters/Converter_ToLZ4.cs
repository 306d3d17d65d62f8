/*
 * Rewrites stored configuration blobs for every organization and its related rows inside one
 * caller-supplied transaction. Convert stores the transaction in tr, which the c property reads,
 * so processOrganization and processObjects only work after Convert has assigned it. For each Org
 * row it re-encodes the org's ConfigStore, then the ConfigStore of its cars, drivers, implements
 * and geo objects, and reports progress with a timing line. Errors in one organization become a
 * warning suffix instead of stopping the loop. After all organizations it re-packs each
 * BinaryFileCache row, and it clears that table if any row fails.
 */
using DBLayer.Interfaces;

namespace Map.Extensions.SerializationConverters
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using GarraTix;
    using AutoGRAPH.Extensions.Extenders;
    using ZennoDor;
    using Dapper;
    using DBLayer;
    using Extenders;
    using MsgPack.Serialization;

    public class Converter_ToLZ4: ISerializationConverter
    {
        IDbTransaction tr;
        IDbConnection c => tr.Connection;

		readonly string templateFileName;

		public Converter_ToLZ4(string templatePath)
		{
			// For a templatePath of "root" this gives "root/Schemes/Template.xml", which is read
			// only when an org's own ConfigStore cannot be decoded.
			templateFileName = Path.Combine(templatePath, "Schemes", "Template.xml");

		}


		public void Convert(IDbTransaction _tr, Action<string> progress)
        {
            tr = _tr;

            // Orgs are loaded into an array so orgs.Length is known for the progress text before
            // any per-org updates run on the same connection.
            var orgs = c.Query<DBOrg>("select * from \"Org\"", null, tr).ToArray();
            var n = 1;
            foreach (var org in orgs)
            {
                progress.Invoke($"Converting ({n} from {orgs.Length}): [{org.ID}] {org.Name}");

                var dt = DateTime.Now;
                // processOrganization returns null on success, "!" when the template fallback was
                // used or the org was disabled, or "(! message)" on a database error. For example,
                // "!" becomes " (!)" in the message.
                var wrn = processOrganization(org);
                if (!String.IsNullOrEmpty(wrn))
                    wrn = $" ({wrn})";
                var passed = DateTime.Now.Subtract(dt);
                // Elapsed seconds are formatted with one decimal in the invariant culture, so 2.36
                // seconds prints as "2.4 sec" on any locale.
                progress.Invoke($"Converted  ({n} from {orgs.Length}): [{org.ID}] {org.Name}{wrn}: {passed.TotalSeconds.ToString("F1",System.Globalization.CultureInfo.InvariantCulture)} sec");
                n++;
            }

            // Any failure while re-packing cache entries falls through to the catch, which deletes
            // every BinaryFileCache row instead of leaving some rows converted and others not.
            try
            {
                var fileCache = c.Query<DBBinaryFileCache>("select * from \"BinaryFileCache\"", null, tr);
                foreach (var fc in fileCache)
                {
                    // Each cache entry is GZip-unpacked and then re-encoded with pack().
                    fc.Data = ((byte[])fc.Data).GZipUnpack().pack();
                    c.Execute("update \"BinaryFileCache\" set \"Data\" = @Data where \"ID\" = @ID", new { ID = fc.ID, fc.Data }, tr);
                }

            }
            catch
            {
                c.Execute("delete from \"BinaryFileCache\"", null, tr);
            }
        }

        /// <summary>
        /// Returns null for null input. Otherwise it tries GZip unpacking and returns the bytes
        /// unchanged if that throws, so both compressed and plain blobs can reach the next
        /// deserializer.
        /// </summary>
        byte[] deserializeGZipPreferred(byte[] buff)
        {
			if (buff == null)
				return null;

            try
            {
				return buff.GZipUnpack();
            }
            catch
            {
                return buff;
            }
        }

        string processOrganization(DBOrg org)
        {
            string ret = null;

            try
            {
                // The blob is round-tripped through SchemeStore so that it is rewritten by
                // serializeToXLZ. Any failure while decoding it lands in the catch.
                org.ConfigStore = deserializeGZipPreferred(org.ConfigStore).deserializeFromXLZ<SchemeStore>().serializeToXLZ();
            }
            catch (Exception)
            {
	            // Falls back to the template scheme when the file exists. Otherwise the org is
	            // marked State = false and keeps its unreadable ConfigStore.
	            if (File.Exists(templateFileName))
		            org.ConfigStore = File.ReadAllBytes(templateFileName).deserializeFromXLZ<SchemeStore>().serializeToXLZ();
				else
					org.State = false;

				ret = "!";
            }

            try
            {
                // Dapper takes ConfigStore, State and ID from the org object's properties.
                c.Execute("update \"Org\" set \"ConfigStore\" = @ConfigStore, \"State\" = @State where \"ID\" = @ID", org, tr);

                // The same IDC parameter selects the child rows of this org in all four tables
                // below.
                var x = new {IDC = org.ID};
                var ssql = "update \"Cars\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                foreach (var car in processObjects<DBCar, GroupStore, ElementStore>(c.Query<DBCar>("select * from \"Cars\" where \"IDC\"  =@IDC", x, tr).ToArray()))
                    c.Execute(ssql, car, tr);

                ssql = "update \"Driver\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                foreach (var driver in processObjects<DBDriver, GroupStore, ElementStore>(c.Query<DBDriver>("select * from \"Driver\" where \"IDC\" = @IDC", x, tr).ToArray()))
                    c.Execute(ssql, driver, tr);
                ssql = "update \"Implement\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                foreach (var implement in processObjects<DBImplement, GroupStore, ElementStore>(c.Query<DBImplement>("select * from \"Implement\" where \"IDC\" = @IDC", x, tr).ToArray()))
                    c.Execute(ssql, implement, tr);
                ssql = "update \"GeoObject\" set \"ConfigStore\" = @ConfigStore, \"Value\" = @Value, \"ValueBuffer\" = @ValueBuffer, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                // Geo objects use the settings-store types instead of GroupStore/ElementStore when
                // their MsgPack content is decoded.
                foreach (var geo in processObjects<DBGeoObject_2017, GroupSettingsStore, ElementSettingsStore>(c.Query<DBGeoObject_2017>("select * from \"GeoObject\" where \"IDC\" = @IDC", x, tr).ToArray()))
                {
                    // Only GeoObject nodes carry geometry. A null Value also clears ValueBuffer,
                    // and a non-null Value is read as WKB and replaced by its point array
                    // serialized with serializeToXmlBinary.
                    if (geo.Type == GroupNodeType.GeoObject)
                    {
                        if (geo.Value == null)
                            geo.ValueBuffer = null;
						else
							geo.Value = new WKBReader(new MemoryStream(geo.Value)).Points.ToArray().serializeToXmlBinary();
					}
                    c.Execute(ssql, geo, tr);
                }
			}
            catch (Exception e)
            {
                // On a database error it writes only the org's current State, which may already be
                // false from the fallback above, and replaces any earlier "!" warning with the
                // error message.
                c.Execute("update \"Org\" set \"State\" = @State where \"ID\" = @ID", org, tr);
                ret = "(! " + e.Message + ")";

            }

            return ret;
        }

        /// <summary>
        /// Converts the ConfigStore of each item in place and returns the same array. It first
        /// tries GZip-unpack and then pack. If that throws, it decodes the blob as MsgPack with the
        /// GST serializer for groups or the EST serializer for elements and re-encodes it with
        /// serializeToXLZ. If both attempts fail, ConfigStore is set to null.
        /// </summary>
        T[] processObjects<T, GST, EST>(T[] items) where T : BaseOrganizationItem
        {
            // The serializers are built once per call and shared by all items. They use map-based
            // MsgPack and have runtime code generation disabled.
            var sc = new SerializationContext(MsgPack.PackerCompatibilityOptions.None);
            sc.SerializationMethod = SerializationMethod.Map;
            sc.SerializerOptions.DisableRuntimeCodeGeneration = true;
            var groupSerializer = MessagePackSerializer.Get<GST>(sc);
            var elementsSerializer = MessagePackSerializer.Get<EST>(sc);

            foreach (var it in items)
            {
                try
                {
                    if (it.ConfigStore == null)
                        continue;

                    try
                    {
                        it.ConfigStore = ((byte[])it.ConfigStore).GZipUnpack().pack();
					}
                    catch (Exception)
                    {
                        try
                        {
                            // Type decides which store schema the MsgPack bytes are read with.
                            // Only GroupNodeType.Group uses the group serializer, and every other
                            // type uses the element one.
                            it.ConfigStore = it.Type == GroupNodeType.Group ?
                                groupSerializer.UnpackSingleObject(it.ConfigStore).serializeToXLZ() :
                                elementsSerializer.UnpackSingleObject(it.ConfigStore).serializeToXLZ();
                        }
                        catch
                        {
	                        it.ConfigStore = null;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return items;
        }
	}
}
