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
    }
}
