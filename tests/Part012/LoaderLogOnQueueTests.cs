using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using RennoNo.UI.Module;
using Xunit;

namespace Tests.Part012
{
    // 012's log-on: the module's credential requests (the log-on dialog of a server's user) wait in its queue until the
    // program's shell, which shows the dialogs, is bound to the module; then each is answered in turn.
    public class LoaderLogOnQueueTests
    {
        // the dialog cancelled: no credentials come back
        private sealed class Cancelled : IRequester
        {
            public object Request(object request) => null;
        }

        [Fact]
        public void ALogOnRequestIsAnsweredOnceTheShellIsBound()
        {
            var module = new DeviceDataLoaderModule();
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            var queue = (ICredentialsRequester)typeof(DeviceDataLoaderModule).GetField("_resourceBundle", hidden).GetValue(module);
            var answered = new ManualResetEventSlim();
            object answeredRequest = null;
            queue.RequestProcessed += (s, e) => { answeredRequest = e.Request; answered.Set(); };

            queue.Add(new Cancelled(), "ivan@127.0.0.1:5140");
            Assert.False(answered.Wait(300));

            // the host binds its shell (FireChanges sets it so); no data base is connected
            var devices = Fake<GarraTix.UI.ModuleProviders.IDevicesProvider>.Create(new Dictionary<string, System.Func<object[], object>>());
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, System.Func<object[], object>> { ["get_DevicesProvider"] = a => devices });
            typeof(DeviceDataLoaderModule).GetProperty("CurrentShell", hidden).SetValue(module, shell);
            Assert.True(answered.Wait(5000));
            Assert.Equal("ivan@127.0.0.1:5140", answeredRequest);
        }
    }
}
