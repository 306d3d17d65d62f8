using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using GarraTix.UI.ModuleProviders;
using Xunit;

namespace Tests.Part012
{
    public class DeviceFolderLockTests
    {
        // An interface whose calls go to handlers by method name (others give defaults).
        private sealed class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, Func<object>> handlers;
            private Fake(Dictionary<string, Func<object>> handlers) : base(typeof(T)) => this.handlers = handlers;
            public static T Create(Dictionary<string, Func<object>> handlers) => (T)new Fake<T>(handlers).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object result = handlers.TryGetValue(call.MethodName, out var handler) ? handler()
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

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
                var devices = Fake<IDevicesProvider>.Create(new Dictionary<string, Func<object>> { ["GetPhotoFolder"] = () => folder });
                cacheType.GetProperty("Shell").SetValue(cache, Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object>> { ["get_DevicesProvider"] = () => devices }));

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
