/*
 * Converts organization items of type T into an ElementsStore of groups and elements, unpacking
 * each item's ConfigStore with MsgPack. Convert splits the items and indexes the groups by ID. It
 * passes that index to both converters so each entry's ParentGUID can be resolved. Both converters
 * run in parallel over index ranges and write into a pre-sized array. An entry whose settings
 * can't be unpacked gets default settings from groupInit or elementInit instead.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using MsgPack.Serialization;

namespace AutoGRAPH.Extensions
{
    internal class ElementConverter<T>
        where T : BaseOrganizationItem
    {
        private readonly IGlobalSettings settings;
        private readonly GarraTix.ElementType elementType;
        /// <summary>
        /// Items per parallel range: 700 items become the ranges 0–300, 300–600 and 600–700.
        /// </summary>
        private const int BATCH_SIZE = 300;

        internal ElementConverter(IGlobalSettings settings)
        {
            this.settings = settings;
            // Derived from T once, then used in log lines and when filling default settings.
            elementType = ElementTypeExtenders.ToElementType<T>();
        }

        internal ElementsStore Convert(T[] items)
        {
            var (groups, elements) = Filters.SplitByType(items);
            // ToDictionary throws if two groups share an ID.
            var groupsDictionary = groups.ToDictionary(p => p.ID);
            return new ElementsStore
            {
                Groups = groupsConvert(groupsDictionary),
                Elements = elementsConvert(elements, groupsDictionary)
            };
        }

        private ElementStore[] elementsConvert(T[] from, Dictionary<int, T> groups)
        {
            // Each slot is written by exactly one range at the item's own position, so workers
            // need no locking and output order matches input order.
            var result = new ElementStore[from.Length];
            if (result.Length == 0)
                return result;

            var serializationContext = GlobalSettings.Container.Resolve<SerializationContext>();
            if (Partitioner.Create(0, from.Length, BATCH_SIZE)
                    .AsParallel()
                    .WithDegreeOfParallelism(MaxDegreeOfParallelism.StorageHelpers * 2)
                    .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                    .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                    .Select(range =>
                    {
                        var c = 0;
                        // The serializer is fetched inside each range, so threads don't share one
                        // instance.
                        var ser = serializationContext.GetSerializer<ElementStore>();
                        for (int i = range.Item1; i < range.Item2; i++)
                        {
                            var item = from[i];
                            if (item.ConfigStore == null)
                            {
                                GlobalSettings
                                    .LogWarn("{0}-{4}: ConfigStore is NULL ({1}/{2}, name={3})", settings,
                                        item.ID, item.UID, item.Name, elementType);
                                // Counts items in this range with a null ConfigStore. A nonzero
                                // count from any range makes the final step drop null slots from
                                // the array.
                                c++;
                            }

                            // The parent is a group's UID only when IDG names a group in this same
                            // batch; otherwise it is Guid.Empty.
                            var gr = (item.IDG.HasValue && groups.TryGetValue(item.IDG.Value, out T iGroup))
                                ? iGroup.UID
                                : Guid.Empty;
                            try
                            {
                                // With no ConfigStore, the item keeps its name and GUID, and its
                                // four settings blocks are whatever a new ElementStore holds.
                                var setts = (item.ConfigStore == null)
                                    ? new ElementStore()
                                    {
                                        Name = item.Name,
                                        GUID = item.UID,
                                    }
                                    : ser.UnpackSingleObject(item.ConfigStore);
                                // Identity and parent come from the database row. Only the four
                                // settings blocks are taken from the unpacked object.
                                result[i] = new ElementStore
                                {
                                    GUID = item.UID,
                                    Name = item.Name,
                                    ParentGUID = gr,
                                    GrpIndSettings = setts.GrpIndSettings,
                                    GrpComSettings = setts.GrpComSettings,
                                    ElmComSettings = setts.ElmComSettings,
                                    ElmIndSettings = setts.ElmIndSettings
                                };
                            }
                            catch (Exception e)
                            {
                                e = e.InnerException ?? e;
                                GlobalSettings.LogDebug("{0}-{5}: toElements failed ({1}/{2}, name={3}): {4}",
                                    settings, item.ID, item.UID, item.Name, e.Message, elementType);
                                // The fallback starts from a node whose default element settings
                                // are filled by AddMissedSettings. The row's GUID, name and parent
                                // then set its identity.
                                result[i] = new ElementStore(elementInit(item))
                                {
                                    GUID = item.UID,
                                    Name = item.Name,
                                    ParentGUID = gr
                                };
                            }
                        }

                        return c;
                    }).ToArray().Any(c => c > 0))
                result = result.Where(p => p != null).ToArray();

            return result;
        }

        private GroupStore[] groupsConvert(Dictionary<int, T> from)
        {
            // Sized from the dictionary values, so each group ID appears once.
            var result = new GroupStore[from.Values.Count];
            if (result.Length == 0)
                return result;

            var serializationContext = GlobalSettings.Container.Resolve<SerializationContext>();
            var fromSource = (from.Values).ToArray();
            // The query's result is discarded. The ToArray at the end is what makes the lazy
            // parallel query run at all.
            Partitioner.Create(0, fromSource.Length, BATCH_SIZE)
                .AsParallel()
                .WithDegreeOfParallelism(MaxDegreeOfParallelism.StorageHelpers * 2)
                .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                .Select(range =>
                {
                    var ser = serializationContext.GetSerializer<GroupStore>();
                    for (int i = range.Item1; i < range.Item2; i++)
                    {
                        var group = fromSource[i];
                        // Parents are looked up in the same dictionary being converted, so a
                        // parent outside this batch yields Guid.Empty.
                        var parentGuid = (group.IDG.HasValue && from.TryGetValue(group.IDG.Value, out T parentGroup))
                            ? parentGroup.UID
                            : Guid.Empty;
                        try
                        {
                            var setts = ser.UnpackSingleObject(group.ConfigStore);
                            result[i] = new GroupStore
                            {
                                GUID = group.UID,
                                ParentGUID = parentGuid,
                                Name = group.Name,
                                GrpComSettings = setts.GrpComSettings,
                                GrpIndSettings = setts.GrpIndSettings,
                            };
                        }
                        catch (Exception e)
                        {
                            e = e.InnerException ?? e;
                            // Failure handling matches the element path: log at Debug, then fall
                            // back to default group settings.
                            GlobalSettings.LogDebug("{0}-{5}: toElements failed ({1}/{2}, name={3}): {4}",
                                settings, group.ID, group.UID, group.Name, e.Message, elementType);
                            result[i] = new GroupStore(groupInit(group))
                            {
                                GUID = group.UID,
                                ParentGUID = parentGuid,
                                Name = group.Name
                            };
                        }
                    }

                    return 0;
                }).ToArray();
            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private ElementNode groupInit(T from)
        {
            var node = new ElementNode(from.Name)
            {
                Children = new GarraTix.GroupOrElementInfo[0],
                Type = GarraTix.GroupNodeType.Group
            };
            // groupInit passes false and elementInit passes true to AddMissedSettings. The cast
            // throws unless the settings object is a GlobalSettings.
            node.AddMissedSettings(false, (GlobalSettings)settings, elementType);
            return node;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private ElementNode elementInit(T from)
        {
            var node = new ElementNode(from.Name)
            {
                Children = new GarraTix.GroupOrElementInfo[0],
                Type = GarraTix.GroupNodeType.Element
            };
            node.AddMissedSettings(true, (GlobalSettings)settings, elementType);
            return node;
        }
    }
}
