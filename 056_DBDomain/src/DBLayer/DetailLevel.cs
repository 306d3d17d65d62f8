namespace DBLayer
{
    /// <summary>
    /// Detail of the migration log, stored as a number in SysParam MigrateDBLogLevel.
    /// </summary>
    public enum DetailLevel
    {
        Info = 0
    }
}
