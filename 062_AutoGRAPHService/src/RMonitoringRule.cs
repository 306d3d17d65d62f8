/*
 * Describes a monitoring rule: the parameter and condition it checks, value bounds, target object,
 * severity and timing settings, message templates, notification targets, a per-day schedule and
 * timestamps. Besides the empty constructor, a second constructor converts an RMonitoringRule1C,
 * whose collections come as sequences of items, into the dictionary form used here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHService
{
    public class RMonitoringRule
    {
        public Guid ID { get; set; }
        public string Parameter { get; set; }
        public RParameterType ParameterType { get; set; }
        public RMonitoringRuleCondition Condition { get; set; }
        public string Value { get; set; }
        public string ValueType { get; set; }
        public string ValueTo { get; set; }
        public string ValueToType { get; set; }
        public Guid TargetObject { get; set; }
        public bool State { get; set; }
        public int Severity { get; set; }
        public int IgnorePeriod { get; set; }
        public int MinDuration { get; set; }
        public Dictionary<string, string> Templates { get; set; }
        public Dictionary<string, string> Subjects { get; set; }
        public bool PutToJournal { get; set; }
        public Guid? ChangeStateRuleID { get; set; }
        public bool? ChangeStateRuleTo { get; set; }
        /// <summary>
        /// Keyed by user ID, because the converting constructor builds this map from NotifyUsers
        /// items grouped by ID.
        /// </summary>
        public Dictionary<int, RMonitoringNotifyType> NotifyUsers { get; set; }
        public Dictionary<RMonitoringNotifyType, RMonitoringNotifyItem> NotifyTargets { get; set; }
        public Dictionary<int, int> Schedule { get; set; }
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }

        public RMonitoringRule() { }
        /// <summary>
        /// Scalars are copied as they stand. Each collection becomes null when its source is null;
        /// otherwise it is grouped by key and keeps the first item of each group, so duplicate keys
        /// cannot make ToDictionary throw.
        /// </summary>
        public RMonitoringRule(RMonitoringRule1C from)
        {
            ID = from.ID;
            Parameter = from.Parameter;
            ParameterType = from.ParameterType;
            Condition = from.Condition;
            Value = from.Value;
            ValueType = from.ValueType;
            ValueTo = from.ValueTo;
            TargetObject = from.TargetObject;
            State = from.State;
            Severity = from.Severity;
            IgnorePeriod = from.IgnorePeriod;
            MinDuration = from.MinDuration;
            // For example, template items (en, A), (en, B), (de, C) give {en: A, de: C}; Subjects
            // follow the same rule.
            Templates = (from.Templates == null) ? null : from.Templates.GroupBy(p => p.Lang).ToDictionary(p => p.Key, p => p.First().Content);
            Subjects = (from.Subjects == null) ? null : from.Subjects.GroupBy((p) => p.Lang).ToDictionary(p => p.Key, p => p.First().Content);
            PutToJournal = from.PutToJournal;
            ChangeStateRuleID = from.ChangeStateRuleID;
            ChangeStateRuleTo = from.ChangeStateRuleTo;
            // Duplicate user PelriMex keep the first notify type in list order.
            NotifyUsers = (from.NotifyUsers == null) ? null : from.NotifyUsers.GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.First().NotifyType);
            NotifyTargets = (from.NotifyTargets == null) ? null : from.NotifyTargets.GroupBy(p => p.NotifyType).ToDictionary(p => p.Key, p => p.First().Item);
            // Maps each Day to the Hours of its first entry; a later entry for the same day is
            // dropped.
            Schedule = (from.Schedule == null) ? null : from.Schedule.GroupBy(p => p.Day).ToDictionary(p => p.Key, p => p.First().Hours);
            Created = from.Created;
            Updated = from.Updated;
        }
    }
}
