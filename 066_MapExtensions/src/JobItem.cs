/*
 * Immutable record of a job identifier with its run, last and next execution times, any of which
 * may be null.
 */
using System;

#pragma warning disable 1591

namespace Map.Extensions {
    public class JobItem {
        public readonly string ID;
        public readonly DateTime? RunTime;
        public readonly DateTime? LastExecution;
        public readonly DateTime? NextExecution;

        public JobItem(string id, DateTime? runTime, DateTime? lastExecution, DateTime? nextExecution) {
            ID = id;
            RunTime = runTime;
            LastExecution = lastExecution;
            NextExecution = nextExecution;
        }
    }
}
