using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHMonitor;
using AutoGRAPHMonitor.UI;
using GarraTix;
using Xunit;

namespace Tests.Part023
{
    public class MonitorCheckerTests
    {
        private sealed class Checker : RuleCheckerBase
        {
            public readonly List<NotifyInfo> Sent = new List<NotifyInfo>();
            public readonly List<string> Logged = new List<string>();
            protected override void Log(bool isDEBUG, string formatString, params object[] values) => Logged.Add(string.Format(formatString, values));
            public override string GetAddress(Coordinates c) => "";
            protected override void processNotify(ItemContainer itemContainer, GroupOrElementInfo elementInfo, RuleContainer ruleContainer, NotifyInfo ni) => Sent.Add(ni);
            public bool Check(GarraTix.IZennoDor shell, DataArrays arr, ItemContainer ic, OnlineInfo oi = null) =>
                processCheckRule(shell, new EventSource(ic), arr, oi ?? new OnlineInfo(null, null, null, default, default, default, null, false), new ReportTimeSpan(DateTime.Now.AddHours(-1), DateTime.Now), null);
        }

        private static (GarraTix.IZennoDor, ItemContainer, DataArrays, DateTime) Device(RuleSetting rule)
        {
            var device = Guid.NewGuid();
            var shell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetElementGuids"] = a => new Dictionary<Guid, GroupOrElementInfo> { [device] = new GroupOrElementInfo { GUID = device, Name = "Truck" } },
            });
            var speed = new DevPrmInfo { name = "Speed", caption = "Speed", returnType = ReturnType.Double, creationIndex = 0 };
            var ic = new ItemContainer(Guid.Empty, "", device, 1001, TimeSpan.FromHours(1), RuleExecuteType.Periodic, new Dictionary<string, object>(), new string[0]);
            ic.RulesTabular.Add(rule.ID, new RuleContainer(rule, shell, speed, null) { State = true });
            var start = DateTime.UtcNow.AddMinutes(-10);
            var values = new[] { 50.0, 95.0, 96.0, 80.0 };
            var arr = new DataArrays
            {
                udt = values.Select((_, i) => start.AddMinutes(i)).ToArray(),
                crds = values.Select(_ => Coordinates.Empty).ToArray(),
                tabular = new Array[] { values, Enumerable.Repeat((byte)ValueUpdateType.Active, values.Length).ToArray() },
                tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed },
            };
            return (shell, ic, arr, start);
        }

        // A rule on a parameter the device's data lacks is skipped with its reason logged, not notified.
        [Fact]
        public void A_rule_on_a_parameter_the_device_lacks_is_skipped()
        {
            var rule = new RuleSetting { Parameter = "Fuel", Condition = (int)RuleType.MoreThan, Value1 = 90.0, ExecType = RuleExecuteType.Both, Action = new RuleAction() };
            var (shell, ic, arr, _) = Device(rule);
            var checker = new Checker();

            Assert.True(checker.Check(shell, arr, ic));
            Assert.Empty(checker.Sent);
            Assert.Contains(checker.Logged, l => l.Contains("can't find parameter") && l.Contains("Fuel"));
        }

        // The desktop monitor's rule checker: a rule on leaving its condition (End) notifies once, when the
        // speed falls back, though the search finds the rising point too.
        [Fact]
        public void An_end_rule_notifies_only_when_the_value_leaves_its_condition()
        {
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 90.0, ExecType = RuleExecuteType.End, Action = new RuleAction() };
            var (shell, ic, arr, start) = Device(rule);
            var checker = new Checker();

            Assert.True(checker.Check(shell, arr, ic));
            Assert.Equal(new[] { start.AddMinutes(3) }, checker.Sent.Select(n => n.SwitchPoint.DTEvent));
        }

        // A package with final values checked by a final rule first: the tabular rows keep their own times.
        [Fact]
        public void A_final_rule_check_leaves_the_tabular_rows_times_to_the_tabular_rules()
        {
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 90.0, ExecType = RuleExecuteType.End, Action = new RuleAction() };
            var (shell, ic, arr, start) = Device(rule);
            var fuel = new DevPrmInfo { name = "Fuel", caption = "Fuel", returnType = ReturnType.Double, creationIndex = 0 };
            var fuelRule = new RuleSetting { Parameter = "Fuel", Condition = (int)RuleType.MoreThan, Value1 = 90.0, Action = new RuleAction() };
            ic.RulesFinal.Add(fuelRule.ID, new RuleContainer(fuelRule, shell, fuel, null) { State = true });
            ic.finalAccumulator.SetValue(fuelRule.ID, 40.0, start);
            arr.finalPrmsGroupInfoArray = new DevPrmsGroupInfo[] { fuel };
            var oi = new OnlineInfo(null, null, null, default, default, default, null, false) { final = new Array[] { new[] { 50.0 }, new[] { (byte)ValueUpdateType.Active } } };
            oi.finalFields.LastUDT = start.AddMinutes(3);
            var checker = new Checker();

            Assert.True(checker.Check(shell, arr, ic, oi));
            Assert.Equal(new[] { start.AddMinutes(3) }, checker.Sent.Select(n => n.SwitchPoint.DTEvent));
        }
    }
}
