/*
 * A simple schedule rule with an optional planned start and end, a rule type and a rule Guid; only
 * these and the base ID are meant for XML, while display and runtime fields carry XmlIgnore.
 * UpdateLocalDates compares the final scheduled times with the planned dates and derives per-bound
 * states and an overall RuleState, which ClearState resets. IsActiveInWindow decides in UTC
 * whether the rule belongs in a render window, widening a lone bound by DefaultDuration on both
 * sides. Clone builds a new rule from the planned and local dates.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using GarraTix;

namespace AutoGRAPHScheduleControl.UI
{
    public class SCRuleSimple : SCRuleBase, System.ICloneable
    {

        private DateTime? _SD;
        private DateTime? _ED;
        private SCRuleType _RuleType;
        private Guid _IDGF;

        [XmlIgnore()]
        public ENode Item;

        [XmlIgnore()]
        public RuleState State;

        [XmlIgnore()]
        public DateTime? LocalStart;

        [XmlIgnore()]
        public DateTime? LocalEnd;

        [XmlIgnore()]
        internal DateState startState;

        [XmlIgnore()]
        internal DateState endState;

        /// <summary>
        /// Half-width of the window around a lone bound in IsActiveInWindow: a start-only rule at
        /// 10:00 matches windows with an edge between 08:00 and 12:00.
        /// </summary>
        internal TimeSpan DefaultDuration = TimeSpan.FromHours(2d);

        public DateTime? StartDate
        {
            get
            {
                return _SD;
            }

            set
            {
                _SD = value;
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return _ED;
            }

            set
            {
                _ED = value;
            }
        }

        public SCRuleType RuleType
        {
            get
            {
                return _RuleType;
            }

            set
            {
                _RuleType = value;
            }
        }

        public Guid RuleGuid
        {
            get
            {
                return _IDGF;
            }

            set
            {
                _IDGF = value;
            }
        }

        [XmlIgnore()]
        public string Name
        {
            get
            {
                // Without an Item the rule is labelled by its base ID.
                return Item is null ? ID.ToString() : Item.Name;
            }
        }

        [XmlIgnore()]
        public int ShowType
        {
            get
            {
                return (int)RuleType;
            }
        }

        [XmlIgnore()]
        public bool ShowClockStart
        {
            get
            {
                return StartDate != null;
            }
        }

        [XmlIgnore()]
        public bool ShowClockEnd
        {
            get
            {
                return EndDate != null;
            }
        }

        [XmlIgnore()]
        internal DateTime? StartUtc
        {
            get
            {
                // A null StartDate stays null; otherwise ToUniversalTime treats Local and
                // Unspecified kinds as local time and leaves Utc unchanged.
                return StartDate.HasValue ? StartDate.Value.ToUniversalTime() : StartDate;
            }
        }

        [XmlIgnore()]
        internal DateTime? EndUtc
        {
            get
            {
                return EndDate.HasValue ? EndDate.Value.ToUniversalTime() : EndDate;
            }
        }

        [XmlIgnore()]
        internal override DateTime? TriggerTime
        {
            get
            {
                // Prefers the start; falls back to the end, and is null when neither is set.
                return StartDate.HasValue ? StartDate : EndDate;
            }
        }

        [XmlIgnore()]
        public override bool IsTimedRule
        {
            get
            {
                return _SD != null || _ED != null;
            }
        }

        internal void UpdateLocalDates(DateTime? FinalScheduleStart, DateTime? FinalScheduleEnd, DateTime RenderNow)
        {
            LocalStart = FinalScheduleStart == null ? null : FinalScheduleStart.Value.ToLocalTime();
            LocalEnd = FinalScheduleEnd == null ? null : FinalScheduleEnd.Value.ToLocalTime();
            // With a final start, BeforeSchedule means it came earlier than StartDate; if
            // StartDate is null the lifted comparison is false, giving AfterSchedule.
            startState = !LocalStart.HasValue ? DateState.Unknown : LocalStart.Value < StartDate ? DateState.BeforeSchedule : DateState.AfterSchedule;
            // The end stays Unknown while the planned end is still after RenderNow or no final end
            // exists; a null EndDate makes the first test false.
            endState = EndDate > RenderNow || !LocalEnd.HasValue ? DateState.Unknown : LocalEnd.Value < EndDate ? DateState.BeforeSchedule : DateState.AfterSchedule;
            // Both states known gives Missed; an unknown end gives Normal; a known end with an
            // unknown start gives InvalidStart.
            State = startState == DateState.Unknown || endState == DateState.Unknown ? (endState == DateState.Unknown ? RuleState.Normal : RuleState.InvalidStart) : RuleState.Missed;
        }

        public void ClearState()
        {
            State = RuleState.Unknown;
            // Leaves startState and endState as they were; only State and the local times are
            // reset.
            LocalEnd = LocalStart = null;
        }

        /// <summary>
        /// Rules with another guid never match. With both bounds the rule shows for any window
        /// overlapping it.
        /// </summary>
        internal bool IsActiveInWindow(Guid RuleGuid, DateTime RenderStart, DateTime RenderEnd)
        {
            if (this.RuleGuid != RuleGuid)
                return false;

            // With both bounds, either bound inside the window or a rule spanning it matches; e.g.
            // rule 10:00–12:00 and window 13:00–14:00 fail every check, and the last returns 13:00
            // < 12:00, false.
            if (StartUtc.HasValue && EndUtc.HasValue)
            {
                if (RenderStart <= StartUtc && StartUtc <= RenderEnd)
                    return true;
                if (RenderStart <= EndUtc && EndUtc <= RenderEnd)
                    return true;
                if (StartUtc <= RenderStart && RenderEnd <= EndUtc)
                    return true;
                if (RenderEnd < StartUtc)
                    return false;
                return RenderStart < EndUtc;
            }

            // Start only: for start 10:00, window 11:30–15:00 matches because 11:30 lies in
            // 08:00–12:00, while 06:00–07:00 does not.
            if (StartUtc.HasValue)
            {
                if (RenderStart <= StartUtc && StartUtc <= RenderEnd)
                    return true;

                DateTime start = StartUtc.Value;
                DateTime from = start.Subtract(DefaultDuration);
                DateTime to = start.Add(DefaultDuration);
                if (from <= RenderStart && RenderStart <= to)
                    return true;
                return from <= RenderEnd && RenderEnd <= to;
            }

            // A rule with no dates matches every window once the Guid agrees.
            if (!EndUtc.HasValue)
                return true;

            // End only mirrors the start-only case around EndUtc.
            if (RenderStart <= EndUtc && EndUtc <= RenderEnd)
                return true;

            DateTime end = EndUtc.Value;
            DateTime endFrom = end.Subtract(DefaultDuration);
            DateTime endTo = end.Add(DefaultDuration);
            if (endFrom <= RenderStart && RenderStart <= endTo)
                return true;
            return endFrom <= RenderEnd && RenderEnd <= endTo;
        }

        /// <summary>
        /// State, startState, endState and DefaultDuration are not copied; the clone gets their
        /// initial values.
        /// </summary>
        public object Clone()
        {
            return new SCRuleSimple() { ID = ID, EndDate = EndDate, StartDate = StartDate, LocalStart = LocalStart, LocalEnd = LocalEnd, RuleGuid = RuleGuid, RuleType = RuleType, Item = Item };
        }
    }
}
