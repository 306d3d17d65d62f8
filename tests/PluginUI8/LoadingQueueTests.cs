using System;
using System.ComponentModel;
using System.Threading.Tasks;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using Xunit;

namespace Tests.PluginUI8
{
    // 012's loading queue (FileLoadingTaskCollection, the module's task provider): one task runs at a time, the next
    // starts when it completes, and a task already queued is refused.
    public class LoadingQueueTests
    {
        private sealed class Job : IFileLoadingTask
        {
            public int Starts;
            public string Name { get; set; }
            public int Priority { get; set; }
            public FileLoadingTaskStatus Status => Starts > 0 ? FileLoadingTaskStatus.Running : FileLoadingTaskStatus.Ready;
            public int RequestAttempts { get; set; }
            public bool WasError => false;
            public event EventHandler<BillingStateEventArgs> BillingStateReceived;
            public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;
            public event EventHandler<FileLoadedEventArgs> FileLoaded;
            public event EventHandler LoadingCompleted;
            public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;
            public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;
            public event EventHandler ReceivingArrayChanged;
            public event PropertyChangedEventHandler PropertyChanged;
            public void StartOrResume() => Starts++;
            public void Cancel() { }
            public Task CancelAsync() => Task.CompletedTask;
            public Task PauseAsync() => Task.CompletedTask;
            public void Pause() { }
            public IFileLoadingTaskSnapshot GetSnapshot() => null;
            public int[] GetReceivingArray() => new int[0];
            public void Dispose() { }
            public void Complete() => LoadingCompleted?.Invoke(this, EventArgs.Empty);
        }

        [Fact]
        public void RunsOneTaskAtATimeAndRefusesATaskAlreadyQueued()
        {
            var queue = new FileLoadingTaskCollection { RequestAttempts = 3 };
            var first = new Job { Name = "first" };
            var second = new Job { Name = "second" };

            Assert.Equal(0, queue.Add(first));
            Assert.Equal(1, queue.Add(second));
            Assert.Equal(-1, queue.Add(first));
            Assert.Equal(2, queue.Count);
            Assert.True(queue.IsUserTaskRunning);
            Assert.Equal(1, first.Starts);
            Assert.Equal(3, first.RequestAttempts);
            Assert.Equal(0, second.Starts);

            first.Complete();
            Assert.Equal(1, queue.Count);
            Assert.Equal(1, second.Starts);

            second.Complete();
            Assert.Equal(0, queue.Count);
            Assert.False(queue.IsUserTaskRunning);
        }
    }
}
