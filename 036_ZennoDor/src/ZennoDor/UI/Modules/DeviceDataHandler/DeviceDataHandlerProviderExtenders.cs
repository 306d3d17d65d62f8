using System;
using System.Collections.Generic;
using System.Threading;
using GarraTix;
using GarraTix.ModuleProviders;
using ZennoDor.Classes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// The data handler's provider as the module's online worker calls it: the shell hands out 035's
    /// DeviceDataHandlerProvider, which holds these calls beside the core interface's.
    /// </summary>
    internal static class DeviceDataHandlerProviderExtenders
    {
        public static Tuple<Dictionary<Guid, DataArrays>, Dictionary<Guid, SlaveSourcesInfo>> GetMCHPDataArrays(this IDeviceDataHandlerProvider provider, ImagesSize mainImageSize, ImagesSize statusImagesSize, CancellationToken cancellationToken)
            => ((ZennoDor.Classes.ModuleProviders.DeviceDataHandlerProvider)provider).GetMCHPDataArrays(mainImageSize, statusImagesSize, cancellationToken);

        public static Dictionary<Guid, List<OnlineInfo>> GetOnlineInfo(this IDeviceDataHandlerProvider provider, GetOnlineInfoRequest[] requests, bool fullUpdate, ref bool updated, TimeZoneInfo alternateTimeZoneInfo, CancellationToken cancellationToken = default(CancellationToken), bool preloadCasheFiles = false)
            => ((ZennoDor.Classes.ModuleProviders.DeviceDataHandlerProvider)provider).GetOnlineInfo(requests, fullUpdate, ref updated, alternateTimeZoneInfo, cancellationToken, preloadCasheFiles);
    }
}
