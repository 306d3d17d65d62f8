/// <summary>
/// What ShellUpdater's check for a newer version of the program found (the source of an UpdateContext).
/// </summary>
internal enum UpdateStatus
{
    NoUpdates,
    HasUpdates,
    NotFound,
    Canceled,
    Failed,
}
