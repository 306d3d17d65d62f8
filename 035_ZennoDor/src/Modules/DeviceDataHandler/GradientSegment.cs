namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A section of a parameter's values found by the level-change filtration: its first and last sample
    /// (extended bounds) and the rate of change over it.
    /// </summary>
    internal struct GradientSegment
    {
        public int extStart;
        public int extEnd;
        public double diffValue;
    }
}
