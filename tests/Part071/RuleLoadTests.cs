using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHMonitor;
using DBLayer;
using WebMapRSNET;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// A rule as the service reads it from the database (DBMRule) and checks it (RuleSettingExt).
    /// </summary>
    public class RuleLoadTests
    {
        static RuleSettingExt load(string mailTargets)
        {
            var action = MRuleAction.Default();
            action[NotifyType.Mail] = new MRuleActionItem("default", mailTargets, true);
            var rule = new DBMRule
            {
                ID = 1, IDC = 7, UID = Guid.NewGuid(), Name = "speeding", State = true,
                Condition = new RuleCondition
                {
                    Items = new[] { new RuleParamItem { Parameter = "Speed", ParameterType = MRuleParameterType.Tabular,
                        Condition = MRuleType.MoreThan, Value = "90.5", ValueType = typeof(double).FullName,
                        ValueTo = "0", ValueToType = typeof(double).FullName } }
                },
                MinDuration = 30, IgnoreTooFast = 600, ExecType = MRuleExecuteType.Start,
                MsgTemplate = MultiLangText.ConvertText("{Speed}"),
                Action = action,
            };
            return new RuleSettingExt(new DBRuleSnapshotItem { MRule = rule, OrgName = "org" }, new RuleCar[0],
                new Dictionary<int, DBUser>(), NLog.LogManager.CreateNullLogger());
        }

        [Fact]
        public void A_rule_with_a_mail_action_is_loaded_with_its_condition_value_and_mail_target()
        {
            var rule = load("driver@example.org");

            Assert.Equal("Speed", rule.Parameter);
            Assert.Equal((int)RuleType.MoreThan, rule.Condition);
            Assert.Equal(90.5, rule.Value1);
            Assert.NotNull(rule.comparerIn);
            Assert.Equal(RuleExecuteType.Start, rule.ExecType);
            Assert.Equal(TimeSpan.FromMinutes(10), rule.Action.IgnorePeriod.TimeOfDay);
            Assert.Equal(new[] { "driver@example.org" }, rule.NotifyTargets[NotifyType.Mail].Select(p => p.Value));
        }

        [Fact]
        public void An_invalid_mail_target_is_dropped()
        {
            Assert.Empty(load("not-an-address").NotifyTargets[NotifyType.Mail]);
        }
    }
}
