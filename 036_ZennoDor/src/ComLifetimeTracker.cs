using System.Threading;
using GarraTix.UI;

/// <summary>
/// The lifetime of the OLE automation server that runs inside the program: the count of the automation objects that
/// clients hold (ReferenceCountedObject), and the main window's worker that keeps the server up while the program runs.
/// Stand-in part: no class factory is registered with COM (Mono has no COM), so the worker only waits until it is
/// cancelled; the count is kept all the same.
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
        Worker?.CancellationToken.WaitHandle.WaitOne();
    }
}
