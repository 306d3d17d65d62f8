/*
 * Clears the stored raw assembly from the DeviceDataHandler calculation settings of every car
 * group and element, for each organization whose scheme config has no version stamp, an
 * unparseable one, or one no later than 2019.10.15.288. Convert stores the caller's transaction,
 * which the connection property reads, and then calls processOrg for each organization in turn.
 * processOrg passes the rows to clearAssemblies, which deserializes them in parallel and returns
 * only the rows it changed. It writes those rows and then the re-stamped org config back within
 * the same transaction.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using DBLayer.Extenders;
using DryIoc;
using MsgPack.Serialization;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using Dapper;
using DBLayer;
using DBLayer.Interfaces;
using MsgPack;

namespace ZennoDor
{
    public class Converter_ClearAssemblies : ISerializationConverter
    {
        /// <summary>
        /// Set only by Convert; c reads the connection from it, so c can be used only after Convert
        /// has started.
        /// </summary>
        private IDbTransaction tr;

        private IDbConnection c => tr.Connection;

        public void Convert(IDbTransaction _tr, Action<string> progress)
        {
            var t0 = DateTime.Now;
            this.tr = _tr;
            //===========================================================
            var dbOrgs = this.c.Query<DBOrg>(
                // language=PostgreSQL
                "select \"ID\", \"UID\", \"Name\", \"ConfigStore\" from \"Org\"",
                transaction: tr).ToArray();
            // When there are no organizations the method returns without reporting any progress.
            if (!dbOrgs.Any())
            {
                return;
            }

            foreach (var dbOrg in dbOrgs)
            {
                this.processOrg(dbOrg, progress);
            }

            //===========================================================
            var tEnd = DateTime.Now.Subtract(t0).TotalSeconds.ToString("F1",System.Globalization.CultureInfo.InvariantCulture);
            // Elapsed seconds use one decimal and the invariant culture, for example 12.34 s
            // becomes "12.3".
            progress($"Converted  {dbOrgs.Length} organizations, {tEnd} seconds");
        }

        private void processOrg(DBOrg dbOrg, Action<string> progress)
        {
            var serializationContext = GlobalSettings.Container.Resolve<SerializationContext>();
            try
            {
                // If the store deserializes to null, the organization is reported and left
                // unchanged.
                var settingsStore = dbOrg.ConfigStore.Deserialize<SchemeStore>();
                if (settingsStore == null)
                {
                    progress($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: SchemeStore is null");
                    return;
                }

                // An org whose stamp is "2019.10.15.289" returns here untouched. A stamp of
                // "2019.10.15.288", an empty stamp or an unparseable stamp goes on to be
                // converted.
                if (!string.IsNullOrEmpty(settingsStore.CreatedByVersion)
                    && Version.TryParse(settingsStore.CreatedByVersion, out Version version)
                    && version > Version.Parse("2019.10.15.288"))
                {
                    return;
                }

                var cars = this.c.Query<DBCar>("select \"ID\", \"UID\", \"Type\", \"Name\", \"ConfigStore\" from \"Cars\" where \"IDC\"=@IDC",
                    new
                    {
                        IDC = dbOrg.ID
                    }, transaction: tr).ToArray();
                progress($"Process: [{dbOrg.ID}] {dbOrg.Name} ({cars.Length} cars)");
                //---------------------------------------------
                var groups = this.clearAssemblies<GroupStore>(cars.Groups(), serializationContext.GetSerializer<GroupStore>());
                var elements = this.clearAssemblies<ElementStore>(cars.Elements(), serializationContext.GetSerializer<ElementStore>());

                // The new stamp is what the version check above reads when a later run reaches
                // this organization.
                settingsStore.CreatedByVersion = WebConsts.CurrentVersionText;
                dbOrg.ConfigStore = settingsStore.Serialize();
            
                // Dapper binds @ConfigStore and @ID from the properties of each car object.
                foreach (var car in groups)
                {
                    this.c.Execute(
                        // language=PostgreSQL
                        "update \"Cars\" set \"ConfigStore\" = @ConfigStore where \"ID\"=@ID", car,
                        transaction: tr);
                }
                foreach (var car in elements)
                {
                    this.c.Execute(
                        // language=PostgreSQL
                        "update \"Cars\" set \"ConfigStore\" = @ConfigStore where \"ID\"=@ID", car,
                        transaction: tr);
                }

                this.c.Execute(
                    // language=PostgreSQL
                    "update \"Org\" set \"ConfigStore\" = @ConfigStore where \"ID\"=@ID", dbOrg,
                    transaction: tr);
            }
            catch (Exception e)
            {
                // A DbException is rethrown to the caller's transaction. Any other error ends this
                // organization's processing, and Convert continues with the next one.
                progress($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: {e.Message}");
                if (e is System.Data.Common.DbException)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// T must be GroupStore or a type derived from it, since ElementStore is passed as T. The
        /// result holds only the items that were successfully repacked.
        /// </summary>
        private DBCar[] clearAssemblies<T>(DBCar[] _dbItems, MessagePackSerializer<T> serializer) where T : GroupStore
        {
            if (!_dbItems.Any())
            {
                return new DBCar[0];
            }
            // Slots stay null unless a row is changed, and the nulls are filtered out at the end.
            DBCar[] dbItems = new DBCar[_dbItems.Length];
            // Index ranges of 30 are processed by up to 4 forced-parallel workers. For example, 75
            // rows become [0,30), [30,60) and [60,75). Each range writes only its own slots of
            // dbItems, so no locking is used. Each range returns its count of failed rows.
            var counters = System.Collections.Concurrent.Partitioner.Create(0, dbItems.Length, 30).AsParallel().WithDegreeOfParallelism(4).WithExecutionMode(ParallelExecutionMode.ForceParallelism).WithMergeOptions(ParallelMergeOptions.FullyBuffered).Select(
                range =>
                {
                    var counter = 0;
                    for (int k = range.Item1; k < range.Item2; k++)
                    {
                        var dbItem = _dbItems[k];
                        try
                        {
                            // Rows with no config are skipped and left out of the result.
                            if(dbItem.ConfigStore == null)
                                continue;
                            var item = serializer.UnpackSingleObject(dbItem.ConfigStore);
                            var settings = item.GrpComSettings.GetSettingsByClass<CalcPrmsSettings>(nameof(DeviceDataHandler));
                            if (settings != null)
                            {
                                // Only rows that have DeviceDataHandler calculation settings are
                                // repacked with RawAssembly cleared.
                                settings.RawAssembly = null;
                                dbItem.ConfigStore = serializer.PackSingleObject(item);
                                dbItems[k] = dbItem;
                            }
                        }
                        catch (Exception e)
                        {
                            // A row that fails to unpack or repack is counted and left out of the
                            // result, so it is not updated.
                            counter++;
                            continue;
                        }
                    }
                    return counter;
                }).ToArray();
            return dbItems.Where(p => p != null).ToArray();
        }
    }
}
