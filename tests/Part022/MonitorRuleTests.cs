using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHMonitor;
using GarraTix;
using Xunit;

namespace Tests.Part022
{
    public class MonitorRuleTests
    {
        [Fact]
        public void A_more_than_rule_fires_when_the_value_rises_above_it_and_again_when_it_falls_back()
        {
            var speed = new DevPrmInfo { name = "Speed", returnType = ReturnType.rtFloat, creationIndex = 0 };
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 90.0 };
            var container = new RuleContainer(rule, null, speed, null);
            var start = new DateTime(2024, 5, 1, 10, 0, 0, DateTimeKind.Utc);
            var values = new[] { 50.0, 95.0, 96.0, 80.0 };
            var mask = Enumerable.Repeat((byte)ValueUpdateType.Active, values.Length).ToArray();
            var data = new DataArrays
            {
                udt = values.Select((_, i) => start.AddMinutes(i)).ToArray(),
                crds = values.Select(_ => Coordinates.Empty).ToArray(),
                tabular = new Array[] { values, mask },
                tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed },
            };
            var helpers = new GetValueHelpers(null, c => "", null, null, null);

            var result = rule.GetSwitchIndexesTabular(new SwitchIndexesParams(new RuleValueAccumulator(), data, false),
                values, mask, 0, new ComparerParams(container, speed, helpers), new ValidatorDelegate[0], false, null);

            Assert.Equal(new[] { (1, SwitchPointType.ValueStarted), (3, SwitchPointType.ValueChanged) },
                result.Items.Select(p => (p.Index, p.PointType)));
            Assert.Equal(TimeSpan.FromMinutes(2), result.Items[1].Duration);
        }

        // A message template's key that extends a shorter key ("ItemSerialS" over "ItemSerial") takes its own value.
        [Fact]
        public void A_message_key_that_extends_a_shorter_key_gets_its_own_value()
        {
            var speed = new DevPrmInfo { name = "Speed", returnType = ReturnType.rtFloat, creationIndex = 0 };
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 90.0, Action = new RuleAction { MessageTemplate = "No. ItemSerialS" } };
            var container = new RuleContainer(rule, null, speed, null);
            var helpers = new GetValueHelpers(null, c => "", null, null, null);
            var empty = ParametersSnapshotResult.Empty;
            var point = new SwitchPointInfo(0, DateTime.UtcNow, null, 95.0, Coordinates.Empty, "", empty, empty, empty, empty, SwitchPointType.ValueStarted, null);
            var ni = new NotifyInfo(new GetSwitchIndexesResult(new[] { point }, new ComparerParams(container, speed, helpers), null), point, null, helpers, new NotifyInfoRaw());
            var ic = new ItemContainer(Guid.Empty, "", Guid.NewGuid(), 1001, TimeSpan.FromHours(1), RuleExecuteType.Periodic, new Dictionary<string, object>(), new string[0]);

            Assert.Equal("No. " + 1001.ToString("n0"), container.PrepareMessage(new GroupOrElementInfo { Name = "Truck" }, ni, ic).Message);
        }

        // A switch parameter's reading maps to the status whose "equal" value it has, and not to the "not equal" one.
        [Fact]
        public void A_switch_reading_equal_to_a_status_value_gets_that_status()
        {
            var state = new DevPrmInfo { name = "Door", returnType = ReturnType.Integer, creationIndex = 0 };
            var rule = new RuleSetting { Parameter = "Door", Condition = (int)RuleType.Equal, Value1 = 1 };
            var container = new RuleContainer(rule, null, state, null);
            container.SwitchStatuses = new Dictionary<int, RuleContainerSwitchStatus>
            {
                { 1, new RuleContainerSwitchStatus(1, "Open", 0, Operator.EQUAL, 5) },
                { 2, new RuleContainerSwitchStatus(2, "Closed", 0, Operator.NOEQUAL, 5) },
            };
            var p = new ComparerParams(container, state, new GetValueHelpers(null, c => "", null, null, null));

            Assert.True(rule.comparerIn(5, null, p));
            Assert.False(rule.comparerIn(0, null, p));
        }
    }
}
