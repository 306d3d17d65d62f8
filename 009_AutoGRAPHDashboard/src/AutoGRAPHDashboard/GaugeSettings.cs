namespace AutoGRAPHDashboard
{
    /// <summary>
    /// One saved gauge: its control's name, its layout and style (each saved by the gauge control,
    /// gzipped, base-64) and its tag.
    /// </summary>
    public class GaugeSettings
    {
        public string Name { get; set; }
        public string LayoutString { get; set; }
        public string StyleString { get; set; }
        public GaugeTag Tag { get; set; }
    }
}
