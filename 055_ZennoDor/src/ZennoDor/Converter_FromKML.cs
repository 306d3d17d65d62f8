/*
 * Rewrites each organization's GeoObject rows into the GroupStore and ElementStore formats.
 * Convert splits the organizations into chunks of 5 and runs them on up to 4 parallel workers,
 * with processOrg called for each org. processOrg loads the rows and builds group stores that
 * carry style settings. It builds element stores that also carry geometry and appearance, packs
 * each store into the row's ConfigStore, and updates each row. The worker threads share one
 * connection and transaction, so database calls are locked on the connection object. Every error
 * is reported and rethrown, and PLINQ surfaces it from Convert as an AggregateException.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using GarraTix;
using AutoGRAPHDBAdapters;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using Dapper;
using DryIoc;
using MsgPack.Serialization;

#endregion

namespace ZennoDor
{
    public class Converter_FromKML : ISerializationConverter
    {
        public Converter_FromKML()
        {
        }

        /// <summary>
        /// Set by Convert before any worker starts; c reads the connection from it.
        /// </summary>
        private IDbTransaction tr;

        private IDbConnection c => tr.Connection;

        public void Convert(IDbTransaction _tr, Action<string> progress)
        {
            var t0 = DateTime.Now;
            this.tr = _tr;
            //===========================================================
            var dbOrgs = this.c.Query<DBSimpleObject>(
                // language=PostgreSQL
                "select \"ID\", \"Name\" from \"Org\"",
                transaction: tr).ToArray();
            if (!dbOrgs.Any())
            {
                return;
            }

            // For example, 12 organizations become the ranges [0,5), [5,10) and [10,12). The
            // returned zeros are discarded, and ToArray is what forces the query to run.
            Partitioner.Create(0, dbOrgs.Length, 5).AsParallel().WithDegreeOfParallelism(4).WithExecutionMode(ParallelExecutionMode.ForceParallelism).WithMergeOptions(ParallelMergeOptions.FullyBuffered).Select(
                range =>
                {
                    for (int k = range.Item1; k < range.Item2; k++)
                    {
                        this.processOrg(dbOrgs[k], progress);
                    }
                    return 0;
                }).ToArray();

            //===========================================================
            var tEnd = DateTime.Now.Subtract(t0).TotalSeconds.ToString("F1",System.Globalization.CultureInfo.InvariantCulture);
            progress($"Converted  {dbOrgs.Length} organizations, {tEnd} seconds");
        }

        private void processOrg(DBSimpleObject dbOrg, Action<string> progress)
        {
            var t0 = DateTime.Now;
            var sc = GlobalSettings.Container.Resolve<SerializationContext>();
            var serializerCoordinates = sc.GetSerializer<global::PNT[]>();
            var serializerHoles = sc.GetSerializer<global::PNT[][]>();
            try
            {
                DBGeoObject_2017[] allItems;
                // Organizations are processed concurrently over one shared connection, so the
                // query and the updates are serialized by this lock, while the conversion in
                // between runs unlocked.
                lock (this.c)
                {
                    allItems = this.c.Query<DBGeoObject_2017>(
                        // language=PostgreSQL
                        "select * from \"GeoObject\" where \"IDC\" = @IDC", new
                        {
                            IDC = dbOrg.ID
                        }, transaction: tr).ToArray();
                }
                progress($"Process: [{dbOrg.ID}] {dbOrg.Name} ({allItems.Length} geo objects)");

                var serializerG = sc.GetSerializer<GroupSettingsStore>();
                var serializer = sc.GetSerializer<GroupStore>();
                // Groups are keyed by row ID so that parent IDs (IDG) can be resolved to UIDs. A
                // duplicate ID makes ToDictionary throw, and the error is reported and rethrown
                // below.
                var groups = allItems.Groups().ToDictionary(p => p.ID);
                foreach (var group in groups)
                {
                    var item0 = group.Value;
                    // A missing config starts from an empty settings store.
                    var oldGSetting = item0.ConfigStore != null ? serializerG.UnpackSingleObject(item0.ConfigStore) : null;
                    if (oldGSetting == null) oldGSetting = new GroupSettingsStore();

                    // copyStyle mutates and returns the same instance, so old and new refer to one
                    // object.
                    var newGSetting = oldGSetting;
                    newGSetting = copyStyle(item0, newGSetting);
                    // If IDG is null or names a row that is not among this org's groups,
                    // ParentGUID becomes Guid.Empty.
                    GroupStore newGroup = new GroupStore()
                    {
                        Name = item0.Name,
                        GUID = item0.UID,
                        ParentGUID = item0.IDG != null && groups.TryGetValue(item0.IDG.Value, out var _group) ? _group.UID : Guid.Empty,
                        GrpComSettings = newGSetting.GrpComSettings,
                        GrpIndSettings = newGSetting.GrpIndSettings,
                    };
                    item0.ConfigStore = serializer.PackSingleObject(newGroup);
                }

                var serializerE = sc.GetSerializer<ElementSettingsStore>();
                var serializerElement = sc.GetSerializer<ElementStore>();
                // Element parents are resolved against the same groups dictionary.
                foreach (var dbItem in allItems.Elements())
                {
                    var oldESetting = dbItem.ConfigStore != null ? serializerE.UnpackSingleObject(dbItem.ConfigStore) : null;
                    if (oldESetting == null) oldESetting = new ElementSettingsStore();
                    var newESetting = oldESetting;
                    newESetting = copyStyle(dbItem, newESetting);
                    // copyStyle fills group-level slot 3 and copyCoordinates fills element-level
                    // slots 0 and 1 of the DeviceDataHandler entry.
                    newESetting = copyCoordinates(dbItem, newESetting, serializerCoordinates, serializerHoles);

                    ElementStore newElement = new ElementStore()
                    {
                        Name = dbItem.Name,
                        GUID = dbItem.UID,
                        ParentGUID = dbItem.IDG != null && groups.TryGetValue(dbItem.IDG.Value, out var _group) ? _group.UID : Guid.Empty,
                        GrpComSettings = newESetting.GrpComSettings,
                        GrpIndSettings = newESetting.GrpIndSettings,
                        ElmComSettings = newESetting.ElmComSettings,
                        ElmIndSettings = newESetting.ElmIndSettings,
                    };
                    dbItem.ConfigStore = serializerElement.PackSingleObject(newElement);
                }

                lock (this.c)
                {
                    foreach (var item in allItems)
                    {
                        this.c.Execute(
                            // language=PostgreSQL
                            "update \"GeoObject\" set \"ConfigStore\" = @ConfigStore where \"ID\" = @ID", item,
                            transaction: tr);
                    }
                }
            }
            catch (Exception e)
            {
                progress($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: {e.Message}");
                // The exception is rethrown after reporting, unlike in the assembly-clearing
                // converter, so one failing organization fails the whole conversion.
                throw;
            }
        }

        /// <summary>
        /// Ensures the DeviceDataHandler entry exists and has at least 4 settings, then overwrites
        /// slot 3 with the fence style. Opacity is a percentage mapped to alpha: 50 gives
        /// (int)(255*50/100.0) = 127, which replaces the alpha of the ColorBG and ColorFG colours.
        /// </summary>
        private T copyStyle<T>(DBGeoObject_2017 item, T gss) where T : GroupSettingsStore
        {
            gss.GrpComSettings = addIfNotExists(gss.GrpComSettings, nameof(DeviceDataHandler));
            var settings = gss.GrpComSettings.First(p => p.Key == nameof(DeviceDataHandler));
            var array = adjustArrayLength(settings, 4);
            array[3] = new AutoGRAPHSettings(new GFStyleSettings
                {
                    Style = new AgGeoFenceStyle(
                        Color.FromArgb((int) (255 * item.Opacity / 100.0), Color.FromArgb(item.ColorBG)),
                        Color.FromArgb((int) (255 * item.Opacity / 100.0), Color.FromArgb(item.ColorFG)),
                        item.LineWidth
                    )
                }
            );
            return gss;
        }

        /// <summary>
        /// Overwrites slot 0 with the converted geometry and slot 1 with a default appearance, and
        /// leaves any further slots as they were.
        /// </summary>
        private ElementSettingsStore copyCoordinates(DBGeoObject_2017 item, ElementSettingsStore ess,
            MessagePackSerializer<global::PNT[]> serializerPoints,
            MessagePackSerializer<global::PNT[][]> serializerHoles)
        {
            ess.ElmComSettings = addIfNotExists(ess.ElmComSettings, nameof(DeviceDataHandler));
            var settings = ess.ElmComSettings.First(p => p.Key == nameof(DeviceDataHandler));
            var array = adjustArrayLength(settings, 2);
            array[0] = new AutoGRAPHSettings(new GFIndSettings()
                {
                    GeoFence = convert(item, serializerPoints, serializerHoles)
                }
            );
            array[1] = new AutoGRAPHSettings(new GFIndSettingsAppearance()
                {
                    Appearance = new AgGeoFenceAppearance()
                }
            );
            return ess;
        }

        /// <summary>
        /// A null array counts as empty. When an entry is added, a new array is returned, so
        /// callers must assign the result back, as both callers do.
        /// </summary>
        private CustomStoreModuleClass[] addIfNotExists(CustomStoreModuleClass[] items, string className)
        {
            if (items == null) items = new CustomStoreModuleClass[0];
            if (items.FirstOrDefault(p => p.Key == className) == null)
            {
                var items1 = items.ToList();
                items1.Add(new CustomStoreModuleClass
                {
                    Key = className,
                    ClassName = className,
                    NewSettings = new AutoGRAPHSettings[0]
                });
                items = items1.ToArray();
            }

            return items;
        }

        /// <summary>
        /// Grows the array but never shrinks it, keeping existing entries. For example, 2 entries
        /// with length 4 become 4 entries, with indexes 2 and 3 filled with empty
        /// AutoGRAPHSettings. The returned array is the one stored in settings, so callers' writes
        /// to it land in settings.
        /// </summary>
        private AutoGRAPHSettings[] adjustArrayLength(CustomStoreModuleClass settings, int length)
        {
            if (settings.NewSettings == null)
            {
                settings.NewSettings = new AutoGRAPHSettings[length];
            }
            else if (settings.NewSettings.Length < length)
            {
                var array = settings.NewSettings;
                Array.Resize(ref array, length);
                settings.NewSettings = array;
            }

            for (int k = 0; k < settings.NewSettings.Length; k++)
            {
                if (settings.NewSettings[k] == null)
                    settings.NewSettings[k] = new AutoGRAPHSettings();
            }

            return settings.NewSettings;
        }

        private AgGeoFence convert(DBGeoObject_2017 o, MessagePackSerializer<global::PNT[]> serializerPoints, MessagePackSerializer<global::PNT[][]> serializerHoles)
        {
            // Value holds the outline points and ValueBuffer, when present, holds hole rings; each
            // point maps with Lng first and then Lat.
            var points = serializerPoints.UnpackSingleObject(o.Value);
            var hpoints = o.ValueBuffer != null ? serializerHoles.UnpackSingleObject(o.ValueBuffer) : null;
            switch (o.IDT)
            {
                // Uses the first point with o.Buffer as the third constructor argument.
                case GeoObjectType.Circle:
                    return new AgGeoFence()
                    {
                        Holes = new System.Collections.Generic.List<AgGeoObject>(),
                        GeoObjects = new System.Collections.Generic.List<AgGeoObject>()
                        {
                            new AgGeoObjectCircle(points[0].Lng, points[0].Lat, o.Buffer)
                        }
                    };
                // Maps to a polyline with no holes.
                case GeoObjectType.Polygon:
                    return new AgGeoFence()
                    {
                        Holes = new System.Collections.Generic.List<AgGeoObject>(),
                        GeoObjects = new System.Collections.Generic.List<AgGeoObject>()
                        {
                            new AgGeoObjectPolyline()
                            {
                                Points = points.Select(p=> new AgGeoObjectPoint(p.Lng,p.Lat)).ToArray()
                            }
                        }
                    };
                // Maps to a polygon, and only this case carries holes from ValueBuffer.
                case GeoObjectType.Rectangle:
                    return new AgGeoFence()
                    {
                        Holes = hpoints != null
                        ? hpoints.Select(h => (AgGeoObject) new AgGeoObjectPolygon()
                        {
                            Points = h.Select(p => new AgGeoObjectPoint(p.Lng, p.Lat)).ToArray()
                        }).ToList()
                        : new System.Collections.Generic.List<AgGeoObject>(),
                        GeoObjects = new System.Collections.Generic.List<AgGeoObject>()
                        {
                            new AgGeoObjectPolygon()
                            {
                                Points = points.Select(p=> new AgGeoObjectPoint(p.Lng,p.Lat)).ToArray()
                            }
                        }
                    };
                // Any other type yields a null GeoFence in the element settings.
                default:
                    return null;
            }
        }
    }
}
