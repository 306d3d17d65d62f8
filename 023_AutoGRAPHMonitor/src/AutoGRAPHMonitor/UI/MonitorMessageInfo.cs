using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// What a rule's notification tells its receivers: the parameter it watched, when and where the
    /// switch happened (with its duration, address and parameter snapshots), the item's properties and
    /// the prepared subject and text.
    /// </summary>
    public class MonitorMessageInfo
    {
        public MonitorMessageInfo(string parameter, DateTime dtEvent, TimeSpan? duration, Coordinates point, string address,
            ParametersSnapshotResult snapshotCurrent, ParametersSnapshotResult snapshotPrevious, ParametersSnapshotResult snapshotTabular,
            Dictionary<string, object> props, string subject, string message)
        {
            Parameter = parameter;
            DTEvent = dtEvent;
            Duration = duration;
            Point = point;
            Address = address;
            SnapshotCurrent = snapshotCurrent;
            SnapshotPrevious = snapshotPrevious;
            SnapshotTabular = snapshotTabular;
            Props = props;
            Subject = subject;
            Message = message;
        }

        public string Parameter { get; }
        public DateTime DTEvent { get; }
        public TimeSpan? Duration { get; }
        public Coordinates Point { get; }
        public string Address { get; }
        public ParametersSnapshotResult SnapshotCurrent { get; }
        public ParametersSnapshotResult SnapshotPrevious { get; }
        public ParametersSnapshotResult SnapshotTabular { get; }
        public Dictionary<string, object> Props { get; }
        public string Subject { get; }
        public string Message { get; }
    }

    /// <summary>Told of each rule that fired on an element, with the notification it gave.</summary>
    public interface IMonitorMessageReceiver
    {
        void RuleExecuted(GroupOrElementInfo element, Guid ruleID, MonitorMessageInfo message);
    }
}
