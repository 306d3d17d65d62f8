/*
 * Groups the state kept for one shell connection: the shell, its id and source, the report period,
 * and the subscription to dispose. It also holds two sorted tables, which the constructor leaves
 * null.
 */
using System;
using System.Collections.Generic;
using GarraTix;

internal sealed class ShellSession
{
	public IZennoDor Shell;
	public Guid Id;
	public SourceInfo Source;
	public ReportTimeSpan ReportPeriod;
	public IDisposable Subscription;
	public SortedDictionary<string, object> ExtraValues;
	public SortedDictionary<string, DevSwitchPrmStatusInfo> SwitchStatuses;

	internal ShellSession(IZennoDor shell, Guid id, SourceInfo source, ReportTimeSpan reportPeriod, IDisposable subscription)
	{
		Shell = shell;
		Id = id;
		Source = source;
		ReportPeriod = reportPeriod;
		Subscription = subscription;
	}
}
