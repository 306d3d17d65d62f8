using System;
using System.Runtime.InteropServices;
using System.Threading;
using GarraTix.UI;
using ZennoDor.OleServer;

/// <summary>
/// The lifetime of the OLE automation server that runs inside the program: the count of the automation objects that
/// clients hold (ReferenceCountedObject), and the main window's worker that keeps the server up while the program runs.
/// The worker registers the automation class (AutoGRAPHAutomation) for COM clients until it is cancelled; where there
/// is no COM (Mono throws NotImplementedException) it logs that and only waits, so the program starts all the same.
/// </summary>
internal static class ComLifetimeTracker
{
    private static int objectCount;

    /// <summary>The worker that runs the server (CustomMainForm's).</summary>
    internal static BackgroundWorkerWithToken Worker;

    internal static int ObjectCount => objectCount;

    internal static void IncrementObjectCount() => Interlocked.Increment(ref objectCount);

    internal static void DecrementObjectCount() => Interlocked.Decrement(ref objectCount);

    /// <summary>Runs the server on the worker's thread until the worker is cancelled.</summary>
    internal static void Run()
    {
        var registration = new RegistrationServices();
        int cookie = 0;
        try
        {
            cookie = registration.RegisterTypeForComClients(typeof(AutoGRAPHAutomation), RegistrationClassContext.LocalServer, RegistrationConnectionType.MultipleUse);
        }
        catch (NotImplementedException e)
        {
            ZennoDor.Classes.GlobalSettings.LogWarn("OLE server not registered (no COM here): " + e.Message);
        }
        Worker?.CancellationToken.WaitHandle.WaitOne();
        if (cookie != 0)
            registration.UnregisterTypeForComClients(cookie);
    }
}
