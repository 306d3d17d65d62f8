using System;
using System.Drawing;
using GarraTix;
using GarraTix.Modules;

namespace AutoGRAPHScheduleControl
{
    /// <summary>
    /// The schedule control module's core (in no part; written from the UI module that derives it):
    /// it shows the schedule panel and keeps its observe settings.
    /// </summary>
    [ModuleInfo("Schedule control", "Basic", "Schedules of vehicles over geofences and their fulfilment", "ScheduleControl", true)]
    public class ScheduleControl : SimpleModule
    {
    }

    /// <summary>
    /// Observe settings of the schedule panel: the parameter whose runs show a rule's fulfilment and what
    /// the tooltip of a rule shows.
    /// </summary>
    public sealed class ModIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Schedule control|The parameter checked against the rules and what a rule's tooltip shows" }; }
        }

        public string parameterName;
        public bool showGeofenceName = true;
        public bool showRuleState = true;
        public bool showRuleType = true;
        public bool showPlannedDateTime = true;
        public bool showActualDateTime = true;
        public string dateTimeFormat = "g";
    }

    /// <summary>
    /// A vehicle or geofence (or their group) as the schedule lists and draws it: the element's info and image.
    /// </summary>
    public class ENode
    {
        public ENode(GroupOrElementInfo info, Image image)
        {
            ID = info.GUID;
            ParentID = info.Parent != null ? info.Parent.GUID : Guid.Empty;
            Name = info.Name;
            Type = info.Type;
            Image = image;
        }

        public Guid ID { get; }
        public Guid ParentID { get; }
        public string Name { get; }
        public GroupNodeType Type { get; }
        public Image Image { get; }
        public int ImageIndex { get; set; }
    }

    /// <summary>
    /// The state of a rule after a check. The painter and the batch name the four states it draws; the
    /// rule's own update names them by what was found: a run whose end is not known yet is in progress,
    /// a run found with its end (with or without its start) fulfils the rule.
    /// </summary>
    public enum RuleState
    {
        Unknown,
        Fail,
        InProgress,
        OK,
        Normal = InProgress,
        Missed = OK,
        InvalidStart = OK,
    }

    /// <summary>When an actual start or end came against the planned one.</summary>
    public enum DateState
    {
        Unknown,
        Early,
        Later,
        BeforeSchedule = Early,
        AfterSchedule = Later,
    }

    /// <summary>A rule's place in its batch: the batch's bar marks its first and last rules.</summary>
    public enum SCRuleType
    {
        None,
        First,
        Last,
    }

    /// <summary>Progress of a rule check over the vehicles' containers; returning false stops the check.</summary>
    public delegate bool UpdateStateProgressDelegate(UI.SCContainer container, int value, int maximum);
}

namespace AutoGRAPHScheduleControl.Bll
{
    /// <summary>What a rule's cell shows besides its fill.</summary>
    [Flags]
    public enum DrawRuleContent
    {
        None = 0,
        Caption = 1,
        PlanHours = 2,
        FactHours = 4,
        VerticalStatus = 8,
    }
}
