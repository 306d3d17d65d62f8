using GarraTix;

namespace AutoGRAPHVehicleCard
{
    /// <summary>The vehicle card sheet's settings: the field (its Tag name) focused when the sheet was left.</summary>
    public sealed class ElmDevComSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions { get { return null; } }

        public string name { get; set; }
    }
}
