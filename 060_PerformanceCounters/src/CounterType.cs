namespace PerformanceCounters
{
    /// <summary>
    /// Names are written into trace lines as text, so renaming a member changes the log output.
    /// </summary>
    public enum CounterType
    {
        OrganizationsLoaded,
        OrganizationsLoadedException,
        OrganizationsWaitLoading,
        OrganizationsWaitFailed,
        OrganizationsWaitSuccess,
        OnlineInfoException,
        OnlineInfo,
        UsersConnectedWeb,
        UsersConnectedMobile,
        // 004's settings service and container: schemes in memory, waits for a scheme being loaded, load errors,
        // objects processed, online info failures
        CurrentSchemeCount,
        SchemaInMemory_Load_Wait,
        SchemaInMemory_Load_Wait_Timeout,
        SchemaInMemory_Load_Wait_ReadyLoad,
        SchemaLoadError,
        ProcessingObjects,
        GetOnlineInfo_Exceptions,
        // schemes whose loading failed (004's settings container)
        FailedSchemesCount,
    }
}
