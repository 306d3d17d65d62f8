using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GarraTix.UI.ModuleProviders;
using Xunit;

namespace Tests.Part012
{
    public class DeviceFolderLockTests
    {
        // 012: a device's photo folder is held by one loading task at a time: a second lock gets nothing (also when it
        // waits, until its timeout), and the folder is had again once its holder unlocks it.
        [Fact]
        public void DevicePhotoFolderHasOneHolderAtATime()
        {
            string folder = Path.Combine(Path.GetTempPath(), "photos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var cacheType = typeof(RennoNo.UI.Module.Loading.IPhotoDirectoryLocker).Assembly.GetType("DeviceDirectoryCache", true);
            var cache = (RennoNo.UI.Module.Loading.IPhotoDirectoryLocker)Activator.CreateInstance(cacheType, true);
            try
            {
                var devices = Fake<IDevicesProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetPhotoFolder"] = _ => folder });
                cacheType.GetProperty("Shell").SetValue(cache, Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_DevicesProvider"] = _ => devices }));

                var key = cache.LockDeviceDirectory(4711);
                Assert.NotNull(key);
                Assert.Null(cache.LockDeviceDirectory(4711));
                using (var cancel = new ManualResetEventSlim())
                    Assert.Null(cache.LockDeviceDirectory(4711, TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(60), cancel));

                cache.UnlockDeviceDirectory(key);
                var again = cache.LockDeviceDirectory(4711);
                Assert.NotNull(again);
                cache.UnlockDeviceDirectory(again);
            }
            finally
            {
                ((IDisposable)cache).Dispose();
                Directory.Delete(folder, true);
            }
        }
    }
}
