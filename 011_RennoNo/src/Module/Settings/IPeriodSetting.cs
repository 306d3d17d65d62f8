namespace RennoNo.Module.Settings
{
    /// <summary>
    /// A loading schedule (daily, weekly or monthly); the settings form tells them apart by type.
    /// </summary>
    public interface IPeriodSetting
    {
    }
}
