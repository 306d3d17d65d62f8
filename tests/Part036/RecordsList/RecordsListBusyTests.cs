using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using GarraTix;
using Xunit;

namespace Tests.Part036.RecordsList
{
    /// <summary>
    /// A request that reaches the records list while its run is busy (a scheme's load tells it its links, then the trips
    /// selector's run tells it Connect) compares the run's source arrays, which were null until a first run had ended:
    /// it threw. The arrays start empty, as after each run, so the request marks the run for a restart. Monitoring objects'
    /// pick reaches the list as SelectedDevice (035 DeviceSelectorProvider.InvalidSources hands it to the linked viewers), on
    /// which the list did not rerun (in a scheme without a trips selector a pick never reran it); it reruns on it too.
    /// </summary>
    public class RecordsListBusyTests
    {
        [Theory]
        [InlineData(SourceChangeType.Connect)]
        [InlineData(SourceChangeType.SelectedDevice)]
        public void ARequestDuringTheFirstRun_RestartsItWithoutThrowing(SourceChangeType request)
        {
            var module = new ZennoDor.UI.Modules.DataViewer.DataViewer();
            var worker = (BackgroundWorker)typeof(ZennoDor.UI.Modules.DataViewer.DataViewer)
                .GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(module);
            // the module's own run needs the host; a run that waits stands for it
            worker.DoWork -= (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), module, "Worker_DoWork");
            worker.RunWorkerCompleted -= (RunWorkerCompletedEventHandler)Delegate.CreateDelegate(typeof(RunWorkerCompletedEventHandler), module, "Worker_RunWorkerCompleted");
            using (var release = new ManualResetEventSlim())
            {
                worker.DoWork += (s, e) => release.Wait(5000);
                worker.RunWorkerAsync();
                module.InvalidSources(Fake<GarraTix.UI.IZennoDor>.Create(new System.Collections.Generic.Dictionary<string, Func<object[], object>>()),
                    request, Guid.Empty);
                Assert.True(worker.CancellationPending);
                release.Set();
            }
        }
    }
}
