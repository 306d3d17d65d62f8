/*
 * Rewrites every organization's stored configuration blobs, and those of its cars, drivers,
 * implements and geo objects, into the form produced by `serializeToXLZ(..., true)` and
 * `Map.Extensions.Extenders.pack`, all inside one caller-supplied transaction. `Convert` stores
 * that transaction in a field that the other methods reach through the connection property, so it
 * must run before them. For each organization, `processOrganization` converts the org row and then
 * each child table, handing child blobs to `processObjects`. Failures come back as a short marker
 * that `Convert` appends to its progress line. Finally the binary file cache is repacked, or
 * emptied if any entry fails.
 */
using GarraTix;
using AutoGRAPHDBAdapters;
using ZennoDor.Classes;
using AutoGRAPH.Extensions.Extenders;
using Map.Extensions;
using DBLayer;
using DBLayer.Interfaces;
using Dapper;
using MsgPack;
using MsgPack.Serialization;
using System;
using System.Data;
using System.Linq;
using System.IO;

namespace ZennoDor {
    public class Converter_ToLZ4 : ISerializationConverter {
        /// <summary>
        /// Fallback scheme, used when an organization's own `ConfigStore` cannot be read.
        /// </summary>
        private readonly string templateFileName;
        private IDbTransaction tr;
        /// <summary>
        /// Derived from `tr`, so it throws until `Convert` has assigned the transaction.
        /// </summary>
        private IDbConnection c => tr.Connection;

        public Converter_ToLZ4(string templatePath) {
            this.templateFileName = Path.Combine(templatePath, "Schemes", "Template.xml");
        }

        public void Convert(IDbTransaction _tr, Action<string> progress) {
            tr = _tr;
            // The organizations are materialized into an array, so the total is known for the "i
            // from n" progress text.
            var orgs = c.Query<DBOrg>("select * from \"Org\"", transaction: tr).ToArray();
            int i = 1;
            foreach (var org in orgs) {
                progress($"Converting ({i} from {orgs.Length}): [{org.ID}] {org.Name}");
                // Per-organization wall time is formatted with `F1` in the invariant culture, so
                // 2.34 seconds prints as "2.3 sec" with a dot on every locale.
                DateTime dt = DateTime.Now;
                string info = processOrganization(org);
                // A result of "!" is shown as " (!)", and a null or empty result adds nothing.
                if (!string.IsNullOrEmpty(info))
                    info = $" ({info})";
                TimeSpan ts = DateTime.Now.Subtract(dt);
                progress($"Converted  ({i} from {orgs.Length}): [{org.ID}] {org.Name}{info}: {ts.TotalSeconds.ToString("F1", System.Globalization.CultureInfo.InvariantCulture)} sec");
                i++;
            }
            // The first entry that fails, for example data that is not GZip, stops the loop and
            // deletes every cache row, including rows already rewritten.
            try {
                var files = c.Query<DBBinaryFileCache>("select * from \"BinaryFileCache\"", transaction: tr);
                foreach (var file in files) {
                    file.Data = Map.Extensions.Extenders.pack(file.Data.GZipUnpack());
                    c.Execute("update \"BinaryFileCache\" set \"Data\" = @Data where \"ID\" = @ID", new { file.ID, file.Data }, transaction: tr);
                }
            }
            catch {
                c.Execute("delete from \"BinaryFileCache\"", transaction: tr);
            }
        }

        /// <summary>
        /// Returns the GZip-unpacked bytes, or the input unchanged when unpacking throws, so both
        /// compressed and raw XLZ reach `deserializeFromXLZ`.
        /// </summary>
        private byte[] deserializeGZipPreferred(byte[] buff) {
            if (buff == null)
                return null;
            try { return buff.GZipUnpack(); }
            catch { return buff; }
        }

        private string processOrganization(DBOrg org) {
            string ret = null;
            try {
                // Read with `false` and written back with `true`, so an unreadable store falls to
                // the catch.
                org.ConfigStore = Map.Extensions.Extenders.serializeToXLZ(deserializeGZipPreferred(org.ConfigStore).deserializeFromXLZ<SchemeStore>(false), true);
            }
            catch (Exception) {
                // The stored scheme is replaced by the template; if the template file is absent,
                // the org keeps its bytes and is marked `State` false. In either case the result
                // is "!".
                if (File.Exists(templateFileName))
                    org.ConfigStore = Map.Extensions.Extenders.serializeToXLZ(File.ReadAllBytes(templateFileName).deserializeFromXLZ<SchemeStore>(false), true);
                else 
                    org.State = false;
                ret = "!";
            }
            try {
                // A null desktop stays null, and an unreadable one is dropped instead of failing
                // the whole organization.
                if (org.ConfigDesktop != null) {
                    try {
                        org.ConfigDesktop = deserializeGZipPreferred(org.ConfigDesktop).deserializeFromXLZ<DesktopStore>(false).serializeToXLZ(true);
                    }
                    catch {
                        org.ConfigDesktop = null;
                    }
                }
                // The org row is written before its children, so its new `ConfigStore` stays in
                // the transaction even if a child table fails below.
                c.Execute("update \"Org\" set \"ConfigStore\" = @ConfigStore, \"ConfigDesktop\" = @ConfigDesktop, \"State\" = @State where \"ID\" = @ID", org, transaction: tr);
                var pars = new { IDC = org.ID };
                var q = "update \"Cars\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                var cars = processObjects<DBCar, GroupStore, ElementStore>(c.Query<DBCar>("select * from \"Cars\" where \"IDC\"  =@IDC", pars, transaction: tr).ToArray());
                for (int i = 0; i < cars.Length; i++) {
                    var car = cars[i];
                    c.Execute(q, car, transaction: tr);
                }
                q = "update \"Driver\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                var drivers = processObjects<DBDriver, GroupStore, ElementStore>(c.Query<DBDriver>("select * from \"Driver\" where \"IDC\" = @IDC", pars, transaction: tr).ToArray());
                for (int i = 0; i < drivers.Length; i++) {
                    var driver = drivers[i];
                    c.Execute(q, driver, transaction: tr);
                }
                q = "update \"Implement\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                var impls = processObjects<DBImplement, GroupStore, ElementStore>(c.Query<DBImplement>("select * from \"Implement\" where \"IDC\" = @IDC", pars, transaction: tr).ToArray());
                for (int i = 0; i < impls.Length; i++) {
                    var impl = impls[i];
                    c.Execute(q, impl, transaction: tr);
                }
                q = "update \"GeoObject\" set \"ConfigStore\" = @ConfigStore, \"Value\" = @Value, \"ValueBuffer\" = @ValueBuffer, \"_Updated\" = getutcdate() where \"ID\" = @ID";
                var objs = processObjects<DBGeoObject_2017, GroupSettingsStore, ElementSettingsStore>(c.Query<DBGeoObject_2017>("select * from \"GeoObject\" where \"IDC\" = @IDC", pars, transaction: tr).ToArray());
                for (int i = 0; i < objs.Length; i++) {
                    var obj = objs[i];
                    // Only `Object` rows carry geometry. `Value` is read as WKB and replaced by
                    // its point array in XML-binary form, and a null `Value` clears `ValueBuffer`.
                    if (obj.Type == GroupNodeType.Object) {
                        if (obj.Value == null)
                            obj.ValueBuffer = null;
                        else
                            obj.Value = new WKBReader(new MemoryStream(obj.Value)).Points.ToArray().serializeToXmlBinary();
                    }
                    c.Execute(q, obj, transaction: tr);
                }
            }
            catch (Exception e) {
                c.Execute("update \"Org\" set \"State\" = @State where \"ID\" = @ID", org, transaction: tr);
                ret = $"(! {e.Message})";
            }
            return ret;
        }

        /// <summary>
        /// Mutates each item in place and returns the same array. Items with a null `ConfigStore`
        /// are skipped. A GZip blob is unpacked and repacked; otherwise the blob is read as
        /// MessagePack, as `GST` for groups or `EST` for any other type, and re-serialized to XLZ.
        /// If both attempts fail, `ConfigStore` becomes null.
        /// </summary>
        private T[] processObjects<T, GST, EST>(T[] items) where T : BaseOrganizationItem {
            // Both serializers are built once per call from one map-mode context and shared by
            // every item.
            var context = new SerializationContext(PackerCompatibilityOptions.None) {
                SerializationMethod = SerializationMethod.Map,
                SerializerOptions = { DisableRuntimeCodeGeneration = true }
            };
            var groupSerializer = MessagePackSerializer.Get<GST>(context);
            var elementSerializer = MessagePackSerializer.Get<EST>(context);
            foreach (var it in items) {
                try {
                    if (it.ConfigStore == null)
                        continue;
                    try {
                        it.ConfigStore = Map.Extensions.Extenders.pack(it.ConfigStore.GZipUnpack());
                    }
                    catch (Exception) {
                        try {
                            it.ConfigStore = it.Type == GroupNodeType.Group ? groupSerializer.UnpackSingleObject(it.ConfigStore).serializeToXLZ(true) : elementSerializer.UnpackSingleObject(it.ConfigStore).serializeToXLZ(true);
                        }
                        catch {
                            it.ConfigStore = null;
                        }
                    }
                }
                catch (Exception) { }
            }
            return items;
        }
    }
}
