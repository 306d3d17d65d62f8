/*
 * Data carried with a rule notification. NotifyInfo takes a switch point and its result and fixes
 * at construction the parameter's name and caption. It also fixes formatted previous, current,
 * Value1 and Value2 values, all made through the parameter's GetValue with RuleSetting.Format.
 * NotifyInfoRaw holds the report period's start and end, a start point and optional file slices.
 * Each NotifyInfoRawFile copies a name, offset and length from a loader record.
 */
using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Fixed after construction: every field is readonly and is set once in the constructor.
	/// </summary>
	public sealed class NotifyInfo
    {
        /* Dont add new members here! */

        public NotifyInfo(GetSwitchIndexesResult swResult, SwitchPointInfo spi, Dictionary<string, string>? parameterReplacements, GetValueHelpers helpers, NotifyInfoRaw rawInfo)
        {
            SwitchPoint = spi;
            RawInfo = rawInfo;
            ParmName = swResult.Parm.name;
            ParameterReplacements = parameterReplacements;
            ValuePrev = swResult.Parm.GetValue(spi.ValuePrev, RuleSetting.Format, false, helpers);
            ValueCurrent = swResult.Parm.GetValue(spi.Value, RuleSetting.Format, false, helpers);
            ParmCaption = swResult.Parm.caption;
            // Value1 and Value2 come from the rule itself, not from the switch point, and are
            // formatted the same way as the point's values.
            Value2 = swResult.Parm.GetValue(swResult.RuleContainer.Rule.Value2, RuleSetting.Format, false, helpers);
            Value1 = swResult.Parm.GetValue(swResult.RuleContainer.Rule.Value1, RuleSetting.Format, false, helpers);
        }

        public readonly SwitchPointInfo SwitchPoint;
        public readonly string ParmName;
        public readonly string ParmCaption;
        public readonly GetValueResult Value1;
        public readonly GetValueResult Value2;
        public readonly GetValueResult ValueCurrent;
        public readonly GetValueResult ValuePrev;
        public readonly NotifyInfoRaw RawInfo;
        public readonly Dictionary<string, string>? ParameterReplacements;
    }

    /// <summary>
    /// Every field sits behind a plain get/set property, and the parameterless constructor leaves
    /// all of them at their defaults, so instances can also be filled by assignment.
    /// </summary>
    public class NotifyInfoRaw
    {
        /* Dont add new members here! */

        public NotifyInfoRaw()
        { }

        /// <summary>
        /// Copies only the start and end of the time span; Files stays null when omitted.
        /// </summary>
        public NotifyInfoRaw(ReportTimeSpan rts, DateTime startPoint, NotifyInfoRawFile[]? files = null)
        {
            SD = rts.startDateTime;
            ED = rts.endDateTime;
            StartPoint = startPoint;
            Files = files;
        }

        public DateTime SD
        {
            get => m_SD;
            set => m_SD = value;
        }
        private DateTime m_SD;

        public DateTime ED
        {
            get => m_ED;
            set => m_ED = value;
        }
        private DateTime m_ED;

        public DateTime StartPoint
        {
            get => m_StartPoint;
            set => m_StartPoint = value;
        }
        private DateTime m_StartPoint;

        public NotifyInfoRawFile[]? Files
        {
            get => m_Files;
            set => m_Files = value;
        }
        private NotifyInfoRawFile[]? m_Files;
    }

    public class NotifyInfoRawFile
    {
        /* Dont add new members here! */

        public NotifyInfoRawFile()
        { }

        /// <summary>
        /// Copies the loader's file name, offset and length; nothing else from LoaderInfo is kept.
        /// </summary>
        public NotifyInfoRawFile(LoaderInfo from)
        {
            Name = from.fileName;
            Offs = from.offset;
            Length = from.length;
        }

        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }
        private string m_Name;

        public int Offs
        {
            get => m_Offs;
            set => m_Offs = value;
        }
        private int m_Offs;

        public int Length
        {
            get => m_Length;
            set => m_Length = value;
        }
        private int m_Length;
    }
}
