using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using Xunit;

namespace Tests.Part012
{
    // 012's loading queue (FileLoadingTaskCollection, the module's task provider): one task runs at a time, the next
    // starts when it completes, and a task already queued is refused.
    public class LoadingQueueTests
    {
        private sealed class Job : IFileLoadingTask
        {
            public int Starts;
            public bool Failed;
            public Action Started;
            public string Name { get; set; }
            public int Priority { get; set; }
            public FileLoadingTaskStatus Status => Starts > 0 ? FileLoadingTaskStatus.Running : FileLoadingTaskStatus.Ready;
            public int RequestAttempts { get; set; }
            public bool WasError => Failed;
            public event EventHandler<BillingStateEventArgs> BillingStateReceived;
            public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;
            public event EventHandler<FileLoadedEventArgs> FileLoaded;
            public event EventHandler LoadingCompleted;
            public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;
            public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;
            public event EventHandler ReceivingArrayChanged;
            public event PropertyChangedEventHandler PropertyChanged;
            public void StartOrResume() { Starts++; Started?.Invoke(); }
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

        // 012: a task that takes a moment to start and then, finding nothing to load, completes, while the queue's
        // snapshots are asked for on another thread: both calls return.
        [Fact]
        public void SnapshotsAskedForWhileATaskStartsAndCompletesDoNotHang()
        {
            var queue = new FileLoadingTaskCollection();
            var starting = new ManualResetEventSlim();
            var job = new Job();
            job.Started = () => { starting.Set(); Thread.Sleep(300); job.Complete(); };
            var adding = new Thread(() => queue.Add(job)) { IsBackground = true };
            var snapshots = new Thread(() => { starting.Wait(); queue.GetTasksSnapshots(); }) { IsBackground = true };

            adding.Start();
            snapshots.Start();

            Assert.True(adding.Join(5000) & snapshots.Join(5000));
            Assert.Equal(0, queue.Count);
        }

        // 012's task pool (what the last data loader and the task creator queue): it runs at most its limit of tasks
        // at once, starts a queued one as each ends, and ends, failed if one of them failed, once all have.
        [Fact]
        public void PoolRunsItsLimitAtOnceAndEndsWhenAllHave()
        {
            var jobs = new[] { new Job(), new Job(), new Job() };
            var pool = new FileLoadingTaskPool(2, jobs);
            var ended = 0;
            pool.LoadingCompleted += (s, e) => ended++;

            pool.StartOrResume();
            Assert.Equal(new[] { 1, 1, 0 }, jobs.Select(j => j.Starts));

            jobs[0].Failed = true;
            jobs[0].Complete();
            Assert.Equal(1, jobs[2].Starts);
            jobs[1].Complete();
            Assert.Equal(0, ended);

            jobs[2].Complete();
            Assert.Equal(1, ended);
            Assert.Equal(FileLoadingTaskStatus.Completed, pool.Status);
            Assert.True(pool.WasError);
        }
    }
}
