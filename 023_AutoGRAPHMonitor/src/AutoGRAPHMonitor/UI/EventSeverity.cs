using System;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// The journal's severities the panel filters by (its Info, Warning and Alert checks); the journal
    /// stores an event's severity as 0, 1 or 2 (Info, Warning, Error/Alert).
    /// </summary>
    [Flags]
    public enum EventSeverity
    {
        Info = 1,
        Warning = 2,
        Error = 4,
        Alert = Error,
    }
}
