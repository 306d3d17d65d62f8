/*
 * Device selector operations called without a shell argument: online info for one device, several
 * devices or a group's children, route settings and statuses, parameter tree nodes, source info,
 * status images, and the devices with pending messages or ongoing reception.
 */
using System.Collections.Generic;
using System;

namespace GarraTix.UI.ModuleProviders
{
    public interface IDeviceSelectorProvider : GarraTix.ModuleProviders.IDeviceSelectorProvider
    {
        void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids);

        Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid);

        DevPrmTreeListNode[] GetDevPrmTreeListNodes(Guid guid, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// Returned as a HashSet, so each device guid appears at most once.
        /// </summary>
        HashSet<Guid> GetMessageArray();

        OnlineInfo[] GetOnlineInfoArray(Guid guid);

        Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IEnumerable<Guid> guids);

        HashSet<Guid> GetReceivingArray();

        LookUpEditItem[] GetRouteTypeDescriptions();

        SourceInfo[] GetSourcesInfo(Guid guid);

        object GetStatusImages(ImagesSize imagesSize);

        bool IsEnableAreaCalculation(Guid guid);

        void RequestDataForElements(GroupOrElementInfo[] elements);

        void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings);

        void SetRouteStatus(Guid deviceGuid, int status);
    }
}
