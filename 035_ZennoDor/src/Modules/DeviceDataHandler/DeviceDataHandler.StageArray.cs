using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler : IDeviceDataHandler
    {
        /// <summary>
        /// The arrays of the entries startPos..endPos as a stage, as the device selector asks for them. No method of the handler
        /// (here or in 036/037) builds them and no code reads what comes back (nothing calls the selectors' GetStageArray), so it
        /// answers as the device selectors' default does: no arrays.
        /// </summary>
        public virtual Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return new Array[0];
        }
    }
}
