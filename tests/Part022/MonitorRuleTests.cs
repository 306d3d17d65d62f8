using System;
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
    }
}
