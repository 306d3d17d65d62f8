/*
 * Exposes device-selector operations by forwarding most calls to the inherited `instance` object,
 * each run inside the inherited tryCatch wrapper tagged with the IDeviceSelector type. Two
 * operations are handled here rather than by `instance`. Route type descriptions are read from the
 * module that `handler` registers for IDeviceDataHandler. The receiving set is built by walking
 * installed modules from that handler down to IDeviceProvider modules and merging their sets.
 * GetStatusImages wraps the returned images in a DevExpress ImageCollection and hands it back as a
 * plain object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarraTix;
using GarraTix.ModuleProviders;
using GarraTix.Modules;
using DevExpress.Utils;

namespace ZennoDor
{
    public class DeviceSelectorProvider : ModuleProvider, IDeviceSelectorProvider
    {
        internal DeviceSelectorProvider(AGCoreProvider agCoreProvider, InstalledModule installedModule) :
            base(agCoreProvider, installedModule)
        {
        }

        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            return tryCatch(() => { return instance.GetSourcesInfo(guid); }, typeof(IDeviceSelector));
        }

        public OnlineInfo[] GetOnlineInfoArray(Guid guid)
        {
            return tryCatch(() => { return instance.GetOnlineInfoArray(guid); }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// Batch overload: one call covers many devices, and the result dictionary maps each guid
        /// to its OnlineInfo array.
        /// </summary>
        public Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IEnumerable<Guid> guids)
        {
            return tryCatch(() => { return instance.GetOnlineInfoArray(guids); }, typeof(IDeviceSelector));
        }

        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
        {
            return tryCatch(() => { return instance.GetChildrenOnlineInfoArrays(guid); }, typeof(IDeviceSelector));
        }

        public HashSet<Guid> GetReceivingArray()
        {
            // Unlike GetMessageArray, this does not ask `instance`; the set is assembled locally
            // by CollectReceivingArray from the provider modules.
            return tryCatch(() => { return CollectReceivingArray(); }, typeof(IDeviceSelector));
        }

        public HashSet<Guid> GetMessageArray()
        {
            return tryCatch(() => { return instance.GetMessageArray(); }, typeof(IDeviceSelector));
        }

        public void RequestDataForElements(GroupOrElementInfo[] elements)
        {
            tryCatch(() => { instance.RequestDataForElements(elements); }, typeof(IDeviceSelector));
        }

        public void SetRouteStatus(Guid deviceGuid, int status)
        {
            tryCatch(() => { instance.SetRouteStatus(deviceGuid, status); }, typeof(IDeviceSelector));
        }

        #region DevPrms

        public DevPrmTreeListNode[] GetDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return tryCatch(() => { return instance.GetDevPrmTreeListNodes(guid, type, imagesSize); }, typeof(IDeviceSelector));
        }

        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return tryCatch(() => { return instance.GetDevPrmsGroupInfoArray(guid, type, imagesSize); }, typeof(IDeviceSelector));
        }

        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return tryCatch(() => { return instance.GetDevPrmsRouteInfoArray(guid); }, typeof(IDeviceSelector));
        }

        public void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            tryCatch(() => { instance.SetDevPrmsRoutes(guid, routesSettings); }, typeof(IDeviceSelector));
        }

        public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
        {
            tryCatch(() => { instance.DeleteDevPrmsRoutes(guid, routesGuids); }, typeof(IDeviceSelector));
        }

        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return tryCatch(() => { return instance.GetDevPrmBands(devPrmsGroupInfoArray, columnsWidth); }, typeof(IDeviceSelector));
        }

        #endregion DevPrms

        public Array[] GetStageArray(int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return tryCatch(() => { return instance.GetStageArray(startPos, endPos, arrays, findUsingValues); }, typeof(IDeviceSelector));
        }

        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            tryCatch(() => { instance.InvalidSources(changeType, senderGuid); }, typeof(IDeviceSelector));
        }

        public Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>> GetGFSettings(Guid guid)
        {
            return tryCatch(() => { return instance.GetGFSettings(guid); }, typeof(IDeviceSelector));
        }

        public LookUpEditItem[] GetRouteTypeDescriptions()
        {
            return tryCatch(() =>
            {
                // If no IDeviceDataHandler model is registered, the method returns null without
                // logging, whereas CollectReceivingArray logs an error for the same case.
                var dataHandler = handler.GetModel(typeof(IDeviceDataHandler));
                if (dataHandler != null)
                    return ((IDeviceDataHandler)dataHandler.Module).GetRouteTypeDescriptions();

                return null;
            }, typeof(IDeviceSelector));
        }

        public object GetStatusImages(ImagesSize imagesSize)
        {
            // The library image collection is built around the images `instance` returns and is
            // typed as object, so callers must cast it back to ImageCollection.
            return tryCatch(() => { return new ImageCollection(instance.GetStatusImages(imagesSize)); }, typeof(IDeviceSelector));
        }

        public bool IsEnableAreaCalculation(Guid guid)
        {
            return tryCatch(() => { return instance.IsEnableAreaCalculation(guid); }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// Follows a type path through installed modules. Example: for type A and types [B, C], it
        /// starts from A's model, expands it with ToList(A) and keeps modules whose Type is B, then
        /// expands those with ToList(B) and keeps Type C. It returns an empty array when A has no
        /// model, and a single-element list when `types` is empty.
        /// </summary>
        private IList<InstalledModule> GetInstalledModules(Type type, params Type[] types)
        {
            InstalledModule im = handler.GetModel(type);
            if (im == null)
                return new InstalledModule[0];

            List<InstalledModule> res = new List<InstalledModule>();
            res.Add(im);
            Type parentType = type;
            foreach (Type mt in types)
            {
                // `parentType` is the type used to expand the previous level, so each ToList call
                // is keyed by the parent level's type rather than the type being filtered for.
                res = res.SelectMany(x => x.ToList(parentType)).Where(x => x.Type == mt).ToList();
                parentType = mt;
            }

            return res;
        }

        private HashSet<Guid> CollectReceivingArray()
        {
            // The result starts as an empty set from CollectionFactory, so callers get an empty
            // set rather than null when nothing is found.
            HashSet<Guid> res = CollectionFactory.GetGuidHashSet();
            var dataHandler = handler.GetModel(typeof(IDeviceDataHandler));
            if (dataHandler != null)
            {
                // Two-level walk: data handlers that are IDeviceDataBase are expanded again, and
                // only modules implementing IDeviceProvider contribute guids.
                foreach (InstalledModule m in dataHandler.ToList(typeof(IDeviceDataHandler)))
                    if (m.Module is IDeviceDataBase)
                        foreach (InstalledModule p in m.ToList(typeof(IDeviceDataBase)))
                            if (p.Module is IDeviceProvider)
                            {
                                HashSet<Guid> r = ((IDeviceProvider)p.Module).GetReceivingArray();
                                // A provider returning null is skipped. UnionWith merges the sets,
                                // so a guid reported by several providers appears once.
                                if (r != null)
                                    res.UnionWith(r);
                            }
            }
            else
                Debugger.MessageError(LS.s(50479),
                    new object[] { LS.s(50682), typeof(IDeviceDataHandler), handler.GetModuleDescription() });

            // Empty when the IDeviceDataHandler model is missing, in which case an error is
            // reported first, or when no provider returns any guids.
            return res;
        }
    }
}
