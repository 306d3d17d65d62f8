using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using GarraTix;
using Xunit;

namespace Tests.Records80
{
    /// <summary>
    /// Monitoring objects' pick reaches the records list as SelectedDevice (035 DeviceSelectorProvider.InvalidSources hands
    /// it to the linked viewers); the list reran only on the trips selector's announcements, so in a scheme without one a
    /// pick never reran it. It reruns now (a busy run is cancelled and restarted).
    /// </summary>
    public class RecordsListPickTests
    {
        [Fact]
        public void APickInTheSelector_RerunsTheRecordsList()
        {
            var module = new ZennoDor.UI.Modules.DataViewer.DataViewer();
            var worker = (BackgroundWorker)typeof(ZennoDor.UI.Modules.DataViewer.DataViewer)
                .GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            worker.DoWork -= (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), module, "Worker_DoWork");
            worker.RunWorkerCompleted -= (RunWorkerCompletedEventHandler)Delegate.CreateDelegate(typeof(RunWorkerCompletedEventHandler), module, "Worker_RunWorkerCompleted");
            using (var release = new ManualResetEventSlim())
            {
                worker.DoWork += (s, e) => release.Wait(5000);
                worker.RunWorkerAsync();
                module.InvalidSources(Fake<GarraTix.UI.IZennoDor>.Create(new System.Collections.Generic.Dictionary<string, Func<object[], object>>()),
                    SourceChangeType.SelectedDevice, Guid.Empty);
                Assert.True(worker.CancellationPending);
                release.Set();
            }
        }
    }
}
