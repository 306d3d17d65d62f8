/*
 * Forwards device-selector requests to whichever module this installed module links to as an
 * IDeviceDataHandler, and returns the handler's answer. Each public method runs its work inside
 * Shell.InCrossWorking tagged with IDeviceSelector. The handler is looked up anew on every call
 * and given a shell provider made from this Shell. When no handler is linked, the query methods
 * return null and the command methods do nothing. InvalidSources works differently: it notifies a
 * linked trips selector and the viewers linked through IDeviceSelector.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using GarraTix.ModuleProviders;
using System.Linq;

namespace ZennoDor.Classes.ModuleProviders
{
    /// <summary>
    /// Holds no fields of its own, so all state comes from the base Shell and InstalledModule.
    /// </summary>
    public class DeviceSelectorProvider : ModuleProvider, IDeviceSelectorProvider
    {
        /// <summary>
        /// Adds nothing to the base constructor.
        /// </summary>
        public DeviceSelectorProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule)
        {


        }

        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid,DevPrmsType type, ImagesSize imagesSize)
        {
            // The lookup and the call both sit inside the lambda, so they run within the
            // cross-working context rather than before it.
            return Shell.InCrossWorking<DevPrmsGroupInfo[]>(() =>
            {
                InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (deviceHandlerModule == null)
                {
                    // Callers must expect null here, because the absence of a linked handler is
                    // not reported as an error.
                    return null;
                }
                // guid, type and imagesSize are handed on unchanged, so any check on them is left
                // to the handler.
                return ((IDeviceDataHandler)deviceHandlerModule.Module).GetDevPrmsGroupInfoArray(deviceHandlerModule.CreateShellProvider(Shell), guid, type, imagesSize);
            }, typeof(IDeviceSelector));
        }

        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return Shell.InCrossWorking<DevPrmsRouteInfo[]>(() =>
                {
                    InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (deviceHandlerModule == null)
                    {
                        return null;
                    }
                    return ((IDeviceDataHandler)deviceHandlerModule.Module).GetDevPrmsRouteInfoArray(deviceHandlerModule.CreateShellProvider(Shell), guid);
                }, typeof(IDeviceSelector));
        }
        /// <summary>Hands the device's routes to the linked device data handler (none linked: nothing is set).</summary>
        public void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (deviceHandlerModule != null)
                    ((IDeviceDataHandler)deviceHandlerModule.Module).SetDevPrmsRoutes(deviceHandlerModule.CreateShellProvider(Shell), guid, routesSettings);
            }, typeof(IDeviceSelector));
        }
        /// <summary>
        /// The routes are removed by their GUIDs only; this method neither checks nor reports what
        /// the handler actually deleted.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (deviceHandlerModule == null)
                {
                    return;
                }
                ((IDeviceDataHandler)deviceHandlerModule.Module).DeleteDevPrmsRoutes(deviceHandlerModule.CreateShellProvider(Shell), guid, routesGuids);
            }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// startPos, endPos and findUsingValues are passed on unchecked, so the range rules belong
        /// to the handler.
        /// </summary>
        public Array[] GetStageArray(int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return Shell.InCrossWorking<Array[]>(() =>
            {
                InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (deviceHandlerModule == null)
                {
                    return null;
                }
                return ((IDeviceDataHandler)deviceHandlerModule.Module).GetStageArray(deviceHandlerModule.CreateShellProvider(Shell), startPos, endPos, arrays, findUsingValues);
            }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// Sends the change notice in two steps: first to a linked ITripsSelector, then to each
        /// IViewer linked through IDeviceSelector.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            Shell.InCrossWorking(() =>
            {
                // This lookup targets ITripsSelector, not the data handler, despite the variable's
                // name.
                InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (deviceHandlerModule != null)
                {
                    ((ITripsSelector)deviceHandlerModule.Module).InvalidSources(deviceHandlerModule.CreateShellProvider(Shell), changeType, this.InstalledModule.GUID);
                }
                // Modules linked this way that are not IViewer are skipped silently. The viewers
                // receive the original senderGuid.
                foreach (var item in this.InstalledModule.GetLinkedModules(typeof(IDeviceSelector)))
                {
                    if (item.Module is IViewer)
                    {
                        ((IViewer)item.Module).InvalidSources(item.CreateShellProvider(Shell), changeType, senderGuid);
                    }
                }
            }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// Returns the handler's tuple as is, or null when no handler is linked.
        /// </summary>
        public Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>> GetGFSettings(Guid guid)
        {
            return Shell.InCrossWorking<Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>>>(() =>
                {
                    InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (deviceHandlerModule == null)
                    {
                        return null;
                    }
                    return ((IDeviceDataHandler)deviceHandlerModule.Module).GetGFSettings(deviceHandlerModule.CreateShellProvider(Shell), guid);
                }, typeof(IDeviceSelector));
        }

        /// <summary>
        /// columnsWidth goes to the handler unchanged; the band layout is computed there.
        /// </summary>
        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return Shell.InCrossWorking<AGBandInfo[]>(() =>
                {
                    InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (deviceHandlerModule == null)
                    {
                        return null;
                    }
                    return ((IDeviceDataHandler)deviceHandlerModule.Module).GetDevPrmBands(deviceHandlerModule.CreateShellProvider(Shell), devPrmsGroupInfoArray, columnsWidth);
                }, typeof(IDeviceSelector));
        }

        public LookUpEditItem[] GetRouteTypeDescriptions()
        {
            return Shell.InCrossWorking<LookUpEditItem[]>(() =>
            {
                InstalledModule deviceHandlerModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (deviceHandlerModule == null)
                {
                    return null;
                }
                return ((IDeviceDataHandler)deviceHandlerModule.Module).GetRouteTypeDescriptions(deviceHandlerModule.CreateShellProvider(Shell));
            }, typeof(IDeviceSelector));
        }

        #region Protected methods

        /// <summary>
        /// Walks a chain of links starting at the module this one links to as mainType. For
        /// example, with (A, B, C) and a start module m, it first keeps the modules m links as A
        /// whose Module is a B, then keeps the modules those link as B whose Module is a C. With no
        /// types given, the result is just [m].
        /// </summary>
        protected IList<InstalledModule> GetModulesByChain(Type mainType, params Type[] types)
        {
            List<InstalledModule> result;
            InstalledModule processingModule = this.InstalledModule.GetModuleWhichLinkTo(mainType);
            // The body returns during its first pass, so this acts as a null check rather than a
            // loop.
            while (processingModule != null)
            {
                result = (new List<InstalledModule>() { processingModule });
                for (int i= 0; i < types.Length; i++)
                {
                    Type requiredType = types[i];
                    // Each step filters on the current mainType link and keeps only modules whose
                    // Module is an instance of the required type. An empty step leaves the result
                    // empty from then on.
                    result = result.SelectMany(a => a.GetLinkedModules(mainType)).Where(a => requiredType.IsInstanceOfType(a.Module)).ToList();
                    // Reassigns the parameter locally so that the next step follows links of the
                    // type just matched.
                    mainType = requiredType;
                }
                return result;
                
            }
            // No module links as mainType, so the result is an empty array rather than null.
            return new InstalledModule[0];
        }
        #endregion
    }
}
