/*
 * Builds an AddToTotal bit mask where bit n is set when grid row n is marked Final.
 */
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;
using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private AddToTotal totalFlags;

        [Translatable]
        public PrmTotalAddInfo[] addGridControlArray;

        private void ComputeTotalFlags()
        {
            // Reset first so bits from an earlier call do not carry over.
            this.totalFlags = 0;
            for (int nIndex = 0; nIndex < this.addGridControlArray.Length; nIndex++)
            {
                // A null Final counts as false, so if only rows 0 and 2 are final, the mask is
                // 0b101, which is 5.
                if (this.addGridControlArray[nIndex].Final ?? false)
                    this.totalFlags |= (AddToTotal)(1 << nIndex);
            }
        }
    }
}
