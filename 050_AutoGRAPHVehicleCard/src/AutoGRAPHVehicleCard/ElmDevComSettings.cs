using GarraTix;

namespace AutoGRAPHVehicleCard
{
    /// <summary>The vehicle card sheet's settings: the field (its Tag name) focused when the sheet was left.</summary>
    public sealed class ElmDevComSettings : IAutoGRAPHSettings
    {
        public string[] Descriptions { get { return new[] { "Vehicle card|The vehicle's card: its registry properties" }; } }

        public string name { get; set; }
    }
}
