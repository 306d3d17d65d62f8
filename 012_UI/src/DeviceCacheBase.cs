using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RennoNo.UI.Module.Loading;

#nullable enable

/// <summary>
/// The module's lock of the devices' photo folders (DeviceDirectoryCache is one; in no file, written from its
/// implementer and callers): the shell it finds the folders through, the immediate lock and the unlock a cache
/// gives, and the lock that keeps trying every interval until it is had, the timeout passes or the cancel event is set.
/// </summary>
internal abstract class DeviceCacheBase : IPhotoDirectoryLocker
{
    public abstract GarraTix.IZennoDor? Shell { get; set; }

    public abstract object? LockDeviceDirectory(int deviceId);

    public abstract void UnlockDeviceDirectory(object lockingKey);

    public object? LockDeviceDirectory(int deviceId, TimeSpan interval, TimeSpan timeout, ManualResetEventSlim cancel)
    {
        var watch = Stopwatch.StartNew();
        while (true)
        {
            var key = LockDeviceDirectory(deviceId);
            if (key != null || watch.Elapsed >= timeout)
                return key;
            if (cancel != null ? cancel.Wait(interval) : WaitInterval(interval))
                return null;
        }
    }

    /// <summary>The file opened (made when missing) for reading and writing, shared with other openers; null when it cannot be.</summary>
    protected static FileStream? OpenOrCreateFileToReadWriteShared(string path)
    {
        try
        {
            return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
        }
        catch (IOException)
        {
            return null;
        }
        catch (UnauthorizedAccessException)
        {
            return null;
        }
    }

    private static bool WaitInterval(TimeSpan interval)
    {
        Thread.Sleep(interval);
        return false;
    }
}
