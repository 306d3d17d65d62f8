/*
 * Holds the state of one shell session: its shell, identifier, source, report period and
 * subscription handle, plus two sorted lookup tables.
 */
using System;
using System.Collections.Generic;
using GarraTix;

internal sealed class ShellSession {
    public IZennoDor Shell;

    public Guid SessionId;
    public SourceInfo Source;

    public ReportTimeSpan ReportPeriod = default;
    public IDisposable Subscription = null;

    /// <summary>
    /// Both tables stay null after construction, so anyone reading them must assign or null-check
    /// them first.
    /// </summary>
    public SortedDictionary<string, Object> ExtraValues = null;
    public SortedDictionary<string, DevSwitchPrmStatusInfo> DevSwitchStatuses = null;

    #region Construction And Destruction
    internal ShellSession(IZennoDor shell, Guid source, SourceInfo sInfo, ReportTimeSpan repTime, IDisposable dl) {
        Shell = shell;

        SessionId = source;
        Source = sInfo;
        ReportPeriod = repTime;
        Subscription = dl;
    }
    #endregion
}
