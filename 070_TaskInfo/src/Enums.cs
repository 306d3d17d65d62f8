namespace TaskInfo
{
    /// <summary>
    /// How the device's settings are locked; No is the default of a new configuration.
    /// </summary>
    public enum LockTypeSettings
    {
        No,
    }

    /// <summary>
    /// Which list the device's status page shows; sent to the device as its number.
    /// </summary>
    public enum TypeStatusList
    {
        Standard,
    }

    /// <summary>
    /// What the device's RS232 port is used for; No (unused) is the default.
    /// </summary>
    public enum TypeRS232Mode
    {
        No,
    }
}
