using System.Collections;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// One pass of a modifiable parameter's level-change detection (rise or drop): the criterion built from the
    /// values with its limit and flags, the partial criteria of the first and second condition with their limits,
    /// flags and divisors, and where the conditions gave no data.
    /// </summary>
    internal sealed class LevelChangeDetection
    {
        public double[] criterion;
        public double[] orgPrLimit;
        public ValueUpdateType[] updateType;
        public double[] criterion1;
        public double[] criterion2;
        public double[] cr1ActualLimits;
        public double[] cr2ActualLimits;
        public ValueUpdateType[] updateType1;
        public ValueUpdateType[] updateType2;
        public BitArray updateTypeOrg2;
        public double[] divisorArray;
        public double[] divisorArray2;
        public bool[] nodata;
        public bool[] nodata2;
    }
}
