using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Reflection;
using RennoNo.Module.Loading.LoadingTask;
using RennoNo.Module.Settings;
using Xunit;

namespace Tests.Part012
{
    // A loading task's saved state as the store gets it (012's own snapshots restore through its provider, out).
    public class PendingLoad : IFileLoadingTaskSnapshot
    {
        public string Host { get; set; }
        public List<int> SerialNumbers { get; set; }
    }

    public class LoadingTaskStoreTests
    {
        private sealed class Context : TaskRunContext
        {
            public DateTime LastRunDateTime { get; set; }
        }

        private sealed class Task : PeriodicTimerTask
        {
            public int Runs;
            public bool FirstRunFails;
            public Task(TaskRunContext context) : base(context) { }
            public override void Execute()
            {
                if (++Runs == 1 && FirstRunFails)
                    throw new IOException("the server did not answer");
            }
        }

        // a schedule whose next run is always due
        private sealed class EachPoll : IPeriodSetting
        {
            public TimeSpan Time { get; set; }
            public DateTime CalcNextRunDateTime(DateTime prev) => prev;
        }

        // 012's periodic loading task: started, it runs at once when its schedule's next run (from the last run) is
        // due, and keeps the time of that run; a task whose next run is a day away does not run.
        [Fact]
        public void PeriodicTaskRunsWhenDueAndKeepsTheRunTime()
        {
            var daily = new DailyPeriodSetting { Periodicity = 1, Time = TimeSpan.Zero };
            var due = new Context { LastRunDateTime = DateTime.Now.AddDays(-3) };
            var task = new Task(due) { PeriodSetting = daily };
            task.IsRunning = true;
            task.IsRunning = false;
            Assert.Equal(1, task.Runs);
            Assert.True(DateTime.Now - due.LastRunDateTime < TimeSpan.FromMinutes(1));

            var notDue = new Task(new Context { LastRunDateTime = DateTime.Now }) { PeriodSetting = daily };
            notDue.IsRunning = true;
            notDue.IsRunning = false;
            Assert.Equal(0, notDue.Runs);
        }

        // a run that fails does not stop the periodic task: it polls again (5 s later) and runs when due
        [Fact]
        public void PeriodicTaskRunsAgainAfterAFailedRun()
        {
            var task = new Task(new Context()) { PeriodSetting = new EachPoll(), FirstRunFails = true };
            Assert.Throws<IOException>(() => task.IsRunning = true);
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (task.Runs < 2 && clock.Elapsed < TimeSpan.FromSeconds(10))
                System.Threading.Thread.Sleep(100);
            task.IsRunning = false;
            Assert.Equal(2, task.Runs);
        }

        private sealed class Shell : RealProxy
        {
            private readonly string folder;
            private readonly Guid scheme;
            private Shell(string folder, Guid scheme) : base(typeof(GarraTix.IZennoDor)) { this.folder = folder; this.scheme = scheme; }
            public static GarraTix.IZennoDor Create(string folder, Guid scheme) => (GarraTix.IZennoDor)new Shell(folder, scheme).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == "get_UserDataFolder" ? folder : call.MethodName == "get_SchemeGuid" ? (object)scheme : null;
                return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

        // 012's store of unfinished loading tasks: a scheme's snapshots are kept in its own encrypted file and read
        // back once (the file is gone after the read); another scheme does not read them.
        [Fact]
        public void UnfinishedTasksAreKeptPerSchemeAndReadBackOnce()
        {
            var folder = Path.Combine(Path.GetTempPath(), "agtasks_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var scheme = Guid.NewGuid();
                var store = new FileLoadingSnapshotStore { Shell = Shell.Create(folder, scheme) };
                store.SaveSnapshots(new List<IFileLoadingTaskSnapshot> { new PendingLoad { Host = "127.0.0.1:2225", SerialNumbers = new List<int> { 1001, 1002 } } });
                var file = Path.Combine(folder, scheme + ".tss");
                Assert.True(File.Exists(file));
                Assert.DoesNotContain("127.0.0.1", File.ReadAllText(file));

                Assert.Null(new FileLoadingSnapshotStore { Shell = Shell.Create(folder, Guid.NewGuid()) }.LoadSnapshots());
                var back = (PendingLoad)Assert.Single(store.LoadSnapshots());
                Assert.Equal(new List<int> { 1001, 1002 }, back.SerialNumbers);
                Assert.False(File.Exists(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
