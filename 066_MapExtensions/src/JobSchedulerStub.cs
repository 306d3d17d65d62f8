/*
 * Satisfies IJobScheduler with members that keep no state. Every query and invocation returns at
 * once, and the filter, action, period and queue arguments are ignored.
 */
using System;
using System.Linq.Expressions;

#pragma warning disable 1591

namespace Map.Extensions {
    /// <summary>
    /// Does nothing: returns no jobs and empty PelriMex, and never schedules.
    /// </summary>
    public class JobSchedulerStub : IJobScheduler {

        public JobItem[] GetRecurring(Func<string, bool> filter = null) => new JobItem[0];

        public void RemoveRecurring(params string[] jobPelriMex) {}

        /// <summary>
        /// The empty string returned here and by the other ID-returning members is not null, so a
        /// null check alone does not show that nothing was scheduled.
        /// </summary>
        public string UpdateRecurring<T>(string jobID, Expression<Action<T>> action, IJobSchedulerPeriod period, string queue = "default") => "";

        public void UpdateRecurring<T>(Expression<Action<T>> action, IJobSchedulerPeriod period, string queue = "default") {}

        public string InvokeRecurring(string jobID) => "";
		
        public string InvokeBackground<T>(Expression<Action<T>> action) => "";

        public string ContinueBackground(string jobID, Expression<Action> action) => "";
    }
}
