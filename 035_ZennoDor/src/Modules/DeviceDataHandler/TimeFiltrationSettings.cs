using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Time filtration of a device's records: drop times past the file's creation time, skip the
    /// times before the first fix, and the experimental filtration.
    /// </summary>
    public sealed class TimeFiltrationSettings : ITimeFiltrationSettings
    {
        public bool timeFiltrationByFCT { get; set; }

        public bool skipTimeUntilCD { get; set; }

        public bool experimentalFiltration { get; set; }

        public override bool Equals(object obj)
        {
            return obj is TimeFiltrationSettings other
                && timeFiltrationByFCT == other.timeFiltrationByFCT
                && skipTimeUntilCD == other.skipTimeUntilCD
                && experimentalFiltration == other.experimentalFiltration;
        }

        public override int GetHashCode()
        {
            return (timeFiltrationByFCT ? 1 : 0) | (skipTimeUntilCD ? 2 : 0) | (experimentalFiltration ? 4 : 0);
        }
    }
}
