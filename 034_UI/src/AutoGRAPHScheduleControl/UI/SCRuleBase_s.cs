/*
 * Defines the base of every schedule rule and a lookup that finds a simple rule by ID across
 * containers. A base rule gets a fresh GUID, carries a rectangle that is not serialized, and
 * reports no trigger time and no timing; subclasses override these. FindRule walks the containers
 * in order and returns the first match, whether the rule sits directly in a container or inside a
 * batch, together with the container and any batch holding it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;

namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// This is a single rule
    /// </summary>
    public class SCRuleBase
    {
        Guid id;

        [XmlIgnore]
        internal Rectangle bounds;

        public SCRuleBase()
        {
            this.ID = Guid.NewGuid();
        }

        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }


        [XmlIgnore]
        internal virtual DateTime? TriggerTime
        {
            get
            {
                // Null marks an untimed rule; ResortRules orders by this value, and nulls sort
                // before any time.
                return null;
            }
        }

        [XmlIgnore]
        public virtual bool IsTimedRule
        {
            get
            {
                return false;
            }
        }

    }
    public class RuleFindResult
    {
        public SCContainer container;
        public SCRuleBatch batch;
        public SCRuleSimple rule;
    }

    public static class RuleExtenders
    {
        public static RuleFindResult FindRule(this List<SCContainer> containers, Guid ruleID)
        {
            foreach (SCContainer cont in containers)
            {
                SCRuleSimple sr = cont.Rules.OfType<SCRuleSimple>().FirstOrDefault(new Func<SCRuleSimple, bool>(delegate(SCRuleSimple r)
                {
                    return r.ID == ruleID;
                }));
                if (sr != null)
                    return new RuleFindResult() { container = cont, rule = sr, batch = null };

                SCRuleBatch srb = cont.Rules.OfType<SCRuleBatch>().FirstOrDefault(r => r.Rules.Any(new Func<SCRuleSimple, bool>(delegate(SCRuleSimple s)
                {
                    return s.ID == ruleID;
                })));
                if (srb != null)
                {
                    // First cannot throw here, because the batch was chosen only for having a rule
                    // with this ID.
                    return new RuleFindResult() { container = cont, rule = srb.Rules.First(new Func<SCRuleSimple, bool>(delegate(SCRuleSimple s)
                    {
                        return s.ID == ruleID;
                    })), batch = srb };
                }
            }
            return null;
        }
    }
}
