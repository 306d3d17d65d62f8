/*
 * Converts configuration blobs across the database to MessagePack, all inside the caller's
 * transaction, which `Convert` stores in a field read through the connection property.
 * Organization schemes are decoded in parallel ranges and then saved one by one. `processBatch`
 * does the same for `Cars`, `GeoObject`, `Implement` and `Driver`; a callback also repacks
 * geo-object geometry. In every case the conversion runs in parallel while the database writes
 * stay sequential on the single connection. Finally `MRuleLog` payloads are cleared and
 * `BinaryFileCache` entries are re-serialized, or the cache is emptied if any entry fails.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using Map.Extensions;
using AutoGRAPHDBAdapters;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using Dapper;
using MsgPack.Serialization;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Threading;
using DryIoc;
using System.IO;

namespace ZennoDor {
    public class Converter_ToMsgPack : ISerializationConverter {
        private readonly string templateFileName;
        private IDbTransaction tr;
        private IDbConnection c => tr.Connection;

        public Converter_ToMsgPack(string templatePath) {
            this.templateFileName = Path.Combine(templatePath, "Schemes", "Template.xml");
        }

        public void Convert(IDbTransaction _tr, Action<string> progress) {
            DateTime start = DateTime.Now;
            tr = _tr;
            // One context from the container supplies the serializers for every table below.
            var context = GlobalSettings.Container.Resolve<SerializationContext>();
            var orgs = c.Query<DBOrg>("select * from \"Org\"", transaction: tr).ToArray();
            progress($"Orgs: {orgs.Length} items");
            int cnt = 0;
            if (orgs.Length > 0) {
                // Ranges of 100 are run by up to four workers; for example, 250 orgs give [0,100),
                // [100,200) and [200,250). `FullyBuffered` with `ToArray` waits for all ranges,
                // and only in-memory work happens inside.
                Partitioner.Create(0, orgs.Length, 100)
                        .AsParallel()
                        .WithDegreeOfParallelism(4)
                        .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                        .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                        .Select(p => {
                            for (int i = p.Item1; i < p.Item2; i++) {
                                processOrganization(orgs[i]);
                            }
                            // Ranges finish concurrently, so the shared counter uses
                            // `Interlocked`; `progress` may be called from several threads and
                            // report counts out of order.
                            Interlocked.Add(ref cnt, p.Item2 - p.Item1);
                            progress($"Orgs: processed { cnt } from { orgs.Length }");
                            return 0;
                        })
                        .ToArray();
            }
            // Emitted even when there are zero orgs and the parallel step was skipped.
            progress($"Orgs: processed {orgs.Length} from {orgs.Length}");
            progress($"Orgs: saving {orgs.Length} items");
            foreach (var o in orgs) {
                c.Execute("update Org set \"ConfigStore\" = @ConfigStore, \"ConfigDesktop\" = @ConfigDesktop, \"State\" = @State, _Updated = getutcdate() where \"ID\" = @ID", o, transaction: tr);
            }
            progress($"Orgs: converted {orgs.Length} items");
            
            processBatch<GroupStore, ElementStore>("Cars", "select * from \"Cars\"", "update \"Cars\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where ID = @ID", context, progress);
            GC.Collect(); GC.WaitForPendingFinalizers(); GC.Collect();
            // Created once and captured by the callback that all parallel workers share.
            MessagePackSerializer<PNT[]> serializerPNT = context.GetSerializer<PNT[]>();
            MessagePackSerializer<PNT[][]> serializerPNTPNT = context.GetSerializer<PNT[][]>();
            // Runs after the `ConfigStore` conversion, for `Object` rows only. `Value` goes from
            // an XML-binary `PNT[]` to MessagePack. `ValueBuffer` is converted only after `Value`
            // succeeds, and it keeps its old bytes if its own step fails. A failing `Value` leaves
            // both fields unchanged.
            processBatch<GroupSettingsStore, ElementSettingsStore>("GeoObject", "select * from \"GeoObject\"", "update \"GeoObject\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate(), Value = @Value, ValueBuffer = @ValueBuffer where ID = @ID", context, progress, 1000, it => {
                if (it.Type != GroupNodeType.Object)
                    return;
                if (it.Value == null) {
                    it.ValueBuffer = null;
                    return;
                }
                try {
                    var bf = it.Value.deserializeFromXmlBinary<PNT[]>();
                    it.Value = serializerPNT.PackSingleObject(bf);
                    if (it.ValueBuffer != null) {
                        try {
                            var bf1 = it.ValueBuffer.deserializeFromXmlBinary<PNT[][]>();
                            it.ValueBuffer = serializerPNTPNT.PackSingleObject(bf1);
                        }
                        catch (Exception) { }
                    }
                }
                catch (Exception) { }
            });
            GC.Collect(); GC.Collect();
            
            processBatch<GroupStore, ElementStore>("Implement", "select * from \"Implement\"", "update \"Implement\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where ID = @ID", context, progress);
            processBatch<GroupStore, ElementStore>("Driver", "select * from \"Driver\"", "update \"Driver\" set \"ConfigStore\" = @ConfigStore, \"_Updated\" = getutcdate() where ID = @ID", context, progress);
            // Every `MRuleLog` row that has `Content` loses both `Content` and `PreviousData`; the
            // in-memory assignments only mirror the update.
            var items2 = c.Query<DBMRuleLog>("select * from \"MRuleLog\" where \"Content\" is NOT NULL", transaction: tr);
            foreach (var it in items2) {
                it.Content = null;
                it.PreviousData = null;
                c.Execute("update \"MRuleLog\" set \"Content\" = null, \"PreviousData\" = null where ID=@ID", new { it.ID }, transaction: tr);
            }
            // Each entry is read as an XLZ `FileTimeSpanCache` and re-serialized; any failure
            // stops the loop and deletes every cache row.
            try {
                var items = c.Query<DBBinaryFileCache>("select * from \"BinaryFileCache\"", transaction: tr);
                foreach (var it in items) {
                    it.Data = it.Data.deserializeFromXLZ<FileTimeSpanCache>(true).Serialize();
                    c.Execute("update \"BinaryFileCache\" set \"Data\" = @Data where \"ID\" = @ID", new { it.ID, it.Data }, transaction: tr);
                }
            }
            catch {
                c.Execute("delete from \"BinaryFileCache\"", transaction: tr);
            }
            string tss = DateTime.Now.Subtract(start).TotalSeconds.ToString("F1", System.Globalization.CultureInfo.InvariantCulture);
            progress($"Converted  {orgs.Length} organizations, {tss} seconds");
        }

        /// <summary>
        /// Loads all rows of one table as `DBSimpleObject`. Group rows are tried as XLZ first and
        /// then with `Deserialize`, and packed with the `GST` serializer; `Object` rows use `EST`.
        /// Other types keep their bytes but still reach the callback. A row that throws is counted
        /// in `cntBad` and saved with whatever its fields hold.
        /// </summary>
        private void processBatch<GST, EST>(string table, string querySelect, string queryUpdate, SerializationContext serializationContext, Action<string> progress, int partitionLength = 1000, Action<DBSimpleObject> afterConversion = null) {
            MessagePackSerializer<GST> serializerGroups = serializationContext.GetSerializer<GST>();
            MessagePackSerializer<EST> serializerElements = serializationContext.GetSerializer<EST>();
            var items = c.Query<DBSimpleObject>(querySelect, transaction: tr).ToArray();
            progress($"{table}: converting {items.Length} items");
            int cnt = 0;
            if (items.Length > 0) {
                Partitioner.Create(0, items.Length, partitionLength)
                    .AsParallel()
                    .WithDegreeOfParallelism(4)
                    .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                    .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                    .Select(p => {
                        int cntBad = 0;
                        for (int i = p.Item1; i < p.Item2; i++) {
                            var it = items[i];
                            try {
                                switch (it.Type) {
                                    case GroupNodeType.Group:
                                        try {
                                            it.ConfigStore = serializerGroups.PackSingleObject(it.ConfigStore.deserializeFromXLZ<GST>(true));
                                        }
                                        catch {
                                            it.ConfigStore = serializerGroups.PackSingleObject(it.ConfigStore.Deserialize<GST>());
                                        }
                                        break;
                                    case GroupNodeType.Object:
                                        try {
                                            it.ConfigStore = serializerElements.PackSingleObject(it.ConfigStore.deserializeFromXLZ<EST>(true));
                                        }
                                        catch {
                                            it.ConfigStore = serializerElements.PackSingleObject(it.ConfigStore.Deserialize<EST>());
                                        }
                                        break;
                                }
                                afterConversion?.Invoke(it);
                            }
                            catch (Exception) {
                                cntBad++;
                            }
                        }
                        Interlocked.Add(ref cnt, p.Item2 - p.Item1);
                        // Reported once per finished range, for example every 1000 rows by
                        // default.
                        progress($"{table}: processed { cnt } from { items.Length }");
                        return cntBad;
                    })
                    .ToArray();
            }
            progress($"{table}: processed {items.Length} from {items.Length}");
            progress($"{table}: saving {items.Length} items");
            // Saved sequentially because all writes share one connection and transaction.
            foreach (var o in items) {
                c.Execute(queryUpdate, o, transaction: tr);
            }
            progress($"{table}: converted {items.Length} items");
        }

        /// <summary>
        /// Tries three readers in turn (XLZ without and with the flag, then `Deserialize`),
        /// swallowing every failure. If nothing is read, or `Modules` is null, the template is
        /// loaded and `State` is set false; `State` is set false even when the template file is
        /// absent, but not when reading it throws. If every attempt fails, `ConfigStore` stays
        /// unchanged.
        /// </summary>
        private DBOrg processOrganization(DBOrg org) {
            SchemeStore store = null;
            try {
                store = org.ConfigStore.deserializeFromXLZ<SchemeStore>(false);
            }
            catch {
            }
            if (store == null) {
                try {
                    store = org.ConfigStore.deserializeFromXLZ<SchemeStore>(true);
                }
                catch {
                }
            }
            if (store == null) {
                try {
                    store = org.ConfigStore.Deserialize<SchemeStore>();
                }
                catch {
                }
            }
            if (store == null || store.Modules == null) {
                try {
                    if (File.Exists(templateFileName))
                      store = File.ReadAllBytes(templateFileName).deserializeFromXLZ<SchemeStore>(false);
                    org.State = false;
                }
                catch {
                }
            }
            if (store != null)
                org.ConfigStore = store.Serialize();
            return org;
        }
    }
}
