using System;

namespace AutoGRAPHService
{
    /// <summary>
    /// A property of a device, driver, geofence or implement as the service hands it out.
    /// </summary>
    public class RProperty
    {
        public string Name { get; set; }
        public RPropType Type { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// Property type; its numbers are those of the settings' property types, cast one to one.
    /// </summary>
    public enum RPropType
    {
    }

    /// <summary>
    /// What a device search matched on.
    /// </summary>
    public enum RFindDeviceKind
    {
        Serial,
        Name,
        RegNumber,
    }

    /// <summary>
    /// Tachograph activity of a card slot; the number is passed through as the device gives it.
    /// </summary>
    public enum RTachoActivityType
    {
    }

    /// <summary>
    /// Where the checked parameter comes from (the rule store's parameter types, one to one).
    /// </summary>
    public enum RParameterType
    {
        Tabular = 0,
        Final = 2,
    }

    /// <summary>
    /// How a rule compares the parameter with Value (and ValueTo for a range), as the rule store does.
    /// </summary>
    public enum RMonitoringRuleCondition
    {
        LessThan = 0,
        Equal = 1,
        NotEqual = 2,
        MoreThan = 3,
        Range = 4,
        List = 5,
        NotList = 6,
    }

    /// <summary>
    /// Notification channels, as bits (the rule store's notify types, one to one).
    /// </summary>
    [Flags]
    public enum RMonitoringNotifyType
    {
        Popup = 0x1,
        Mail = 0x2,
        ICQ = 0x4,
        Jabber = 0x8,
        Skype = 0x10,
        SMS = 0x20,
        Telegram = 0x40,
        WebService = 0x100,
        FileAction = 0x200,
        Facebook = 0x400,
        Viber = 0x800,
    }

    /// <summary>
    /// Target settings of one notification channel of a rule.
    /// </summary>
    public class RMonitoringNotifyItem
    {
    }

    /// <summary>
    /// A monitoring rule in list form (for clients without dictionaries); RMonitoringRule turns the
    /// lists into dictionaries.
    /// </summary>
    public class RMonitoringRule1C
    {
        public Guid ID { get; set; }
        public string Parameter { get; set; }
        public RParameterType ParameterType { get; set; }
        public RMonitoringRuleCondition Condition { get; set; }
        public string Value { get; set; }
        public string ValueType { get; set; }
        public string ValueTo { get; set; }
        public Guid TargetObject { get; set; }
        public bool State { get; set; }
        public int Severity { get; set; }
        public int IgnorePeriod { get; set; }
        public int MinDuration { get; set; }
        public RMonitoringRule1CText[] Templates { get; set; }
        public RMonitoringRule1CText[] Subjects { get; set; }
        public bool PutToJournal { get; set; }
        public Guid? ChangeStateRuleID { get; set; }
        public bool? ChangeStateRuleTo { get; set; }
        public RMonitoringRule1CUser[] NotifyUsers { get; set; }
        public RMonitoringRule1CTarget[] NotifyTargets { get; set; }
        public RMonitoringRule1CSchedule[] Schedule { get; set; }
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }
    }

    public class RMonitoringRule1CText
    {
        public string Lang { get; set; }
        public string Content { get; set; }
    }

    public class RMonitoringRule1CUser
    {
        public int ID { get; set; }
        public RMonitoringNotifyType NotifyType { get; set; }
    }

    public class RMonitoringRule1CTarget
    {
        public RMonitoringNotifyType NotifyType { get; set; }
        public RMonitoringNotifyItem Item { get; set; }
    }

    public class RMonitoringRule1CSchedule
    {
        public int Day { get; set; }
        public int Hours { get; set; }
    }
}
