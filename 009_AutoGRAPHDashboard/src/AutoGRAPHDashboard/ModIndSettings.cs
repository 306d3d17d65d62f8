using GarraTix;

namespace AutoGRAPHDashboard
{
    /// <summary>
    /// The dashboard's settings: the back colour (ARGB), the background pattern (-1: none), the
    /// gauges and the layout of the dashboard (saved by its layout control, gzipped, base-64; null
    /// until the dashboard is first saved).
    /// </summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Dashboard|Gauges, their layout and the background" }; }
        }

        public int BackColor { get; set; }
        public int PatternIndex { get; set; } = -1;
        public GaugeSettings[] GaugeSettingsList { get; set; }
        public string DashboardLayoutString { get; set; }
    }
}
