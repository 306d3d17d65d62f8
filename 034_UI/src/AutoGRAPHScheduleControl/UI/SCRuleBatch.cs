using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// A collection of rules that will
    /// execute instead of the batch listing them
    /// </summary>
    public class SCRuleBatch : SCRuleBase, ICloneable
    {
        List<SCRuleSimple> rules;

        public List<SCRuleSimple> Rules
        {
            get { return rules; }
            set { rules = value; }
        }

        [XmlIgnore]
        internal override DateTime? TriggerTime
        {
            get
            {
                // An empty batch has no trigger time; Rules must not be null.
                if(!Rules.Any())
                {
                    return null;
                }
                else
                {
                    // Nulls sort first, so if the earliest is null the earliest non-null time is
                    // taken instead; it is null only when every rule is untimed. Example: null,
                    // 10:00, 09:00 sorts to null, 09:00, 10:00 and returns 09:00.
                    var of=Rules.OrderBy(r => r.TriggerTime);
                    if(of.First().TriggerTime==null)
                    {
                        return Rules.Min(r => r.TriggerTime);
                    }
                    else
                    {
                        return of.First().TriggerTime;
                    }
                }
            }

        }

        /// <summary>
        /// Device state is the worst state of the simple rules
        /// </summary>
        [XmlIgnore]
        public RuleState State
        {
            get
            {
                // Checks run from worst to best, so one failed rule makes the whole batch Fail.
                if(Rules.Any(r=>r.State == RuleState.Fail))
                { 
                    return RuleState.Fail;
                }
                if(Rules.Any(r=>r.State == RuleState.InProgress))
                {
                    return RuleState.InProgress;
                }
                if(Rules.Any(r=>r.State == RuleState.Unknown))
                { 
                    return RuleState.Unknown;
                }
                if(Rules.Any(r=>r.State == RuleState.OK))
                {
                    return RuleState.OK;
                }
                // Nothing found to be Fail, InProgress, Unknown or OK
                return RuleState.Unknown;
            }
        }
        [XmlIgnore]
        public override bool IsTimedRule
        {
            get
            {
                return Rules.Any(r => r.IsTimedRule);
            }
        }

        public object Clone()
        {
            // Keeps the same ID so the clone stands for the same batch; inner rules are cloned, so
            // edits to the copy do not touch the original.
            var r = new SCRuleBatch()
                        {
                            ID=this.ID,
                            Rules = this.Rules.Select(s => s.Clone() as SCRuleSimple).ToList()
                        };
            return r;
        }
    }
}
