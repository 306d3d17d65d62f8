/*
 * Holds one open, shared read-write file stream per device subfolder of the shell's photo folder
 * and hands out lock keys for them, so a device's folder stays held until its key is returned.
 * Locking creates the device subfolder and file, stores the stream by device id and returns a new
 * key object mapped to that id. Unlocking with that key closes and forgets the stream. Both
 * dictionaries are guarded by locking on the instance, and disposing closes every stream still
 * open.
 */
using System;
using System.Collections.Generic;
using System.IO;

#nullable enable

internal class DeviceDirectoryCache : DeviceCacheBase, IDisposable
{
    private readonly System.Collections.Generic.IDictionary<object, int>
        lockedHandles;

    private readonly IDictionary<int, Stream> loadedFiles;

    private GarraTix.IZennoDor? iZennoDor;

    protected bool isDisposed;

    public override GarraTix.IZennoDor? Shell
    {
        get => iZennoDor;
        // Null and the current value are ignored, so once a shell is set it can be replaced but
        // never cleared.
        set
        {
            if (value == null)
            {
                return;
            }

            if (iZennoDor == value)
            {
                return;
            }

            iZennoDor = value;
        }
    }

    private string? DeviceDataFolder =>
        ((GarraTix.UI.IZennoDor?)Shell)?.DevicesProvider.GetPhotoFolder();

    public DeviceDirectoryCache()
    {
        lockedHandles = new Dictionary<object, int>();
        loadedFiles   = new Dictionary<int, Stream>();
    }

    public override object? LockDeviceDirectory(int deviceId)
    {
        lock (this)
        {
            return LockDirectoryInternal(deviceId);
        }
    }

    public override void UnlockDeviceDirectory(object lockingKey)
    {
        lock (this)
        {
            // Unknown or already released keys return at once, so unlocking twice has no effect.
            if (!lockedHandles.TryGetValue(lockingKey, out var directoryId))
            {
                return;
            }

            lockedHandles.Remove(lockingKey);
            loadedFiles[directoryId].Close();

            loadedFiles.Remove(directoryId);
        }
    }

    private object? AddLoadedFileStream(int deviceId)
    {
        // Each device gets its own subfolder, named from its id formatted with a format string
        // taken from the resources.
        string path1 = Path.Combine(DeviceDataFolder, deviceId.ToString(ResourceStrings.GetString(33476)));
        Directory.CreateDirectory(path1);

        var filename = Path.Combine(path1, ResourceStrings.GetString(33497));
        
        var opendedStream = OpenOrCreateFileToReadWriteShared(filename);

        FileStream? loadedFileStream = opendedStream;
        // If the stream can't be opened, no entry is added and the caller gets null instead of a
        // key.
        if (loadedFileStream == null)
        {
            return null;
        }

        loadedFiles.Add(deviceId, loadedFileStream);
        return LockDeviceDirectoryById(deviceId);
    }
    
    private object? LockDirectoryInternal(int deviceId)
    {
        // A device that already holds an open stream yields null, so a second lock on the same
        // device fails until the first key is unlocked.
        return !loadedFiles.ContainsKey(deviceId) ? AddLoadedFileStream(deviceId) : null;
    }

    private object LockDeviceDirectoryById(int deviceId)
    {
        // A fresh object serves as the key, so only the exact instance returned by a lock can
        // release it.
        var key = new object();

        lockedHandles.Add(key, deviceId);

        return key;
    }

    public void Dispose()
    {
        UnlockResources(true);

        GC.SuppressFinalize(this);
    }

    private void UnlockResources(bool disposing)
    {
        // Stops a second Dispose from closing the streams again.
        if (isDisposed)
        {
            return;
        }
        
        if (disposing)
        {
            lock (this)
            {
                lockedHandles.Clear();

                foreach (Stream stream in loadedFiles.Values)
                {
                    stream.Close();
                }
            }
        }

        isDisposed = true;
    }
}
