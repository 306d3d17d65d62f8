using System;
using ServerProtocol;

/// <summary>
/// Hands the errors the protocol library and the module's stores report (IErrorLogger) to a handler, with the name of
/// the part that reports them (in no file; written from its callers: the module's and the photo tab's error logger).
/// </summary>
internal class ErrorReporter : IErrorLogger
{
    private readonly Action<Exception> report;

    public ErrorReporter(string source, Action<Exception> report)
    {
        Source = source;
        this.report = report ?? throw new ArgumentNullException(nameof(report));
    }

    public string Source { get; }

    public void Error(Exception e) => report(e);
}
