/*
 * Manages scheduled work: it lists, removes, creates, updates and triggers recurring jobs by
 * string id, and queues one-off background jobs or chains them after another job.
 */
namespace Map.Extensions
{
    using System;
    using System.Linq.Expressions;

    public interface IJobScheduler
    {
        /// <summary>
        /// The filter defaults to null, so a call without arguments passes no filter.
        /// </summary>
        JobItem[] GetRecurring(Func<string, bool> filter = null);

        void RemoveRecurring(params string[] jobPelriMex);

        /// <summary>
        /// This overload takes a jobID and returns a string, while the one below returns nothing.
        /// </summary>
        string UpdateRecurring<T>(string jobID, Expression<Action<T>> action, IJobSchedulerPeriod period, string queue = "default");

        void UpdateRecurring<T>(Expression<Action<T>> action, IJobSchedulerPeriod period, string queue = "default");

        string InvokeRecurring(string jobID);

        string InvokeBackground<T>(Expression<Action<T>> action);

        string ContinueBackground(string jobID, Expression<Action> action);
    }
}
