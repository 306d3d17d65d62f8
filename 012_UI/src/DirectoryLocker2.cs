using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using RennoNo.UI.Module.Loading;
using ServerProtocol;

#nullable enable

/// <summary>
/// The lock of the devices' data folders the module hands its loading tasks (IDirectoryLocker; in no file, written from
/// its callers and its sibling DeviceDirectoryCache, the photo folders' lock): one task at a time writes a device's
/// files, whatever their kind; a second asker gets no key (at once, or after trying every interval until the timeout
/// or its cancel event).
/// </summary>
internal class DirectoryLocker2 : IDirectoryLocker, IDisposable
{
    private readonly Dictionary<object, int> lockedHandles = new Dictionary<object, int>();

    public GarraTix.IZennoDor? Shell { get; set; }

    public object? LockDeviceDirectory(int deviceSerialNumber, RequestFileType fileType)
    {
        lock (lockedHandles)
        {
            if (lockedHandles.ContainsValue(deviceSerialNumber))
                return null;
            var key = new object();
            lockedHandles.Add(key, deviceSerialNumber);
            return key;
        }
    }

    public object? LockDeviceDirectory(int deviceSerialNumber, RequestFileType fileType, TimeSpan interval, TimeSpan timeout, ManualResetEventSlim cancel)
    {
        var watch = Stopwatch.StartNew();
        while (true)
        {
            var key = LockDeviceDirectory(deviceSerialNumber, fileType);
            if (key != null || watch.Elapsed >= timeout)
                return key;
            if (cancel != null ? cancel.Wait(interval) : WaitInterval(interval))
                return null;
        }
    }

    public void UnlockDeviceDirectory(object lockingKey)
    {
        if (lockingKey == null)
            return;
        lock (lockedHandles)
            lockedHandles.Remove(lockingKey);
    }

    public void Dispose()
    {
        lock (lockedHandles)
            lockedHandles.Clear();
    }

    private static bool WaitInterval(TimeSpan interval)
    {
        Thread.Sleep(interval);
        return false;
    }
}
