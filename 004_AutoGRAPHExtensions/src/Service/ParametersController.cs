using System;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// The parameters a device has now (for the web service API's EnumParameters).
    /// </summary>
    internal static class ParametersController
    {
        /// <summary>
        /// The device's final parameters as its data handlers give them; none when the device has no handler.
        /// </summary>
        internal static DevPrmInfo[] GetCurrentParameters(Guid deviceID, IZennoDor shellProvider)
            => shellProvider.GetDeviceDataHandlersDevPrmInfo(deviceID, DevPrmsType.FINAL, ImagesSize.Small)?
                   .SelectMany(p => p.Value.Flatten()).ToArray() ?? new DevPrmInfo[0];
    }
}
