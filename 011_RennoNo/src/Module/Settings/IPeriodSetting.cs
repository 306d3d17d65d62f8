namespace RennoNo.Module.Settings
{
    /// <summary>
    /// A loading schedule (daily, weekly or monthly); the settings form tells them apart by type.
    /// </summary>
    public interface IPeriodSetting
    {
        /// <summary>The time of day the loading runs (each schedule has it; the settings form sets it).</summary>
        System.TimeSpan Time { get; set; }

        /// <summary>The next run after the run at <paramref name="prev"/> (the periodic loading task reschedules by it).</summary>
        System.DateTime CalcNextRunDateTime(System.DateTime prev);
    }
}
