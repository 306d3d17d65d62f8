using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHMonitor;
using GarraTix;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// The notification service's rule checks, as its RuleChecker calls them on 022's rule engine.
    /// </summary>
    public class RuleCheckTests
    {
        static readonly DevPrmInfo speed = new DevPrmInfo { name = "Speed", returnType = ReturnType.rtFloat, creationIndex = 0 };

        // RuleChecker.checkParamFinal: the final value is compared with the one seen last (the rule's accumulator),
        // as a two-value series [previous, current] over the final arrays, beside the batch's tabular times.
        static GetSwitchIndexesResult checkFinal(RuleSetting rule, RuleValueAccumulator seen, double current)
        {
            var container = new RuleContainer(rule, null, speed, null);
            var at = DateTime.UtcNow.AddMinutes(-1);
            var data = new DataArrays
            {
                udt = new[] { at.AddMinutes(-1), at },
                crds = new[] { Coordinates.Empty, Coordinates.Empty },
                final = new Array[] { new[] { current }, new[] { (byte)ValueUpdateType.Active } },
                finalPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed },
            };
            seen.GetValue(rule.ID, default(object), out object prev);
            return rule.GetSwitchIndexesTabular(new SwitchIndexesParams(seen, data, true), new object[] { prev, current },
                data.final[1], 0, new ComparerParams(container, speed, new GetValueHelpers(null, c => "", null, null, null)),
                Array.Empty<ValidatorDelegate>(), true, null);
        }

        [Fact]
        public void A_final_value_that_crosses_the_rule_fires_once_and_one_that_stays_beyond_it_does_not()
        {
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 90.0 };
            var seen = new RuleValueAccumulator();
            seen.SetValue(rule.ID, 80.0, DateTime.UtcNow.AddMinutes(-2));

            var crossed = checkFinal(rule, seen, 95.0);
            var stayed = checkFinal(rule, seen, 96.0);

            Assert.Equal(new[] { (0, SwitchPointType.ValueStarted) }, crossed.Items.Select(p => (p.Index, p.PointType)));
            Assert.Empty(stayed.Items);
        }

        [Fact]
        public void A_final_value_below_the_rule_does_not_fire()
        {
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 90.0 };
            var seen = new RuleValueAccumulator();
            seen.SetValue(rule.ID, 80.0, DateTime.UtcNow.AddMinutes(-2));

            Assert.Empty(checkFinal(rule, seen, 85.0).Items);
        }

        [Fact]
        public void A_rule_that_fired_is_held_back_for_its_ignore_period()
        {
            var device = new ItemContainer(Guid.NewGuid(), "org", Guid.NewGuid(), 1234567, TimeSpan.FromMinutes(15),
                RuleExecuteType.Both, new Dictionary<string, object>(), new string[0]);
            var rule = Guid.NewGuid();

            Assert.False(device.isTooFast(rule, TimeSpan.FromMinutes(10)));
            Assert.True(device.isTooFast(rule, TimeSpan.FromMinutes(10)));
            Assert.False(device.isTooFast(Guid.NewGuid(), TimeSpan.FromMinutes(10)));
            Assert.False(device.isTooFast(rule, TimeSpan.Zero));
        }
    }
}
