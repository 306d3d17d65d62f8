using System;
using System.Text;
using NLog;
using NLog.LayoutRenderers;
using ZennoDor.Classes;

/// <summary>
/// The names of the log targets that ConfigureLogging makes (the event log reads the in-memory one).
/// </summary>
internal static class LoggerNames
{
    public const string Memory = "memory";
    public const string FileInfo = "fileInfo";
    public const string FileWarn = "fileWarn";
    public const string FileError = "fileError";
}

/// <summary>
/// ${MessageExceptionLayoutRenderer}: the event's message, followed by its exception's message when it has one.
/// </summary>
[LayoutRenderer(nameof(MessageExceptionLayoutRenderer))]
internal sealed class MessageExceptionLayoutRenderer : LayoutRenderer
{
    protected override void Append(StringBuilder builder, LogEventInfo logEvent)
    {
        builder.Append(logEvent.FormattedMessage);
        if (logEvent.Exception != null)
            builder.Append(": ").Append(logEvent.Exception.Message);
    }
}

/// <summary>
/// The desktop program computes its reports itself and keeps no note of the devices computed (a server counts them).
/// </summary>
internal sealed class DeviceComputeCollectorStub : IDeviceComputeCollector
{
    public void Add(Guid schemeGuid, int? serialNumber)
    {
    }
}

/// <summary>
/// The desktop program's report image adapter (the data handler asks for one and calls no member of it).
/// </summary>
internal sealed class ImageReportAdapterStub : IImageReportAdapter
{
}

internal static partial class AppBootstrap
{
    /// <summary>
    /// The main window is gone: the OLE worker, which serves it, stops.
    /// </summary>
    private static void MainForm_HandleDestroyed(object sender, EventArgs e)
    {
        if (MainWindow.Worker.IsBusy)
            MainWindow.Worker.CancelAsync();
    }
}
