namespace AutoGRAPHDashboard
{
    /// <summary>
    /// What a gauge of the dashboard shows: the device parameter (by name), its range (from the
    /// parameter's own limits when SetMinMaxFromParameter and the parameter has them, else
    /// MinValue..MaxValue), the power of ten the values are divided by (Devider: 0..3) and the
    /// text of its label. Kept in the gauge control's Tag and saved with the dashboard.
    /// </summary>
    public class GaugeTag
    {
        public string Parameter { get; set; }
        public bool SetMinMaxFromParameter { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public int Devider { get; set; }
        public string Text { get; set; }
    }
}
