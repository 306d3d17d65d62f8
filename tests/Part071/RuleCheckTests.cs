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
        public void A_tabular_series_fires_where_it_enters_the_rule_and_notes_where_it_leaves_skipping_entries_without_a_value()
        {
            // RuleChecker.checkParamTabular: the batch's tabular column of the parameter with its update flags
            var rule = new RuleSetting { Parameter = "Speed", Condition = (int)RuleType.MoreThan, Value1 = 60.0 };
            var start = DateTime.UtcNow.AddMinutes(-5);
            var values = new[] { 40.0, 80.0, 0.0, 90.0, 50.0 };
            var flags = new[] { ValueUpdateType.Active, ValueUpdateType.Active, ValueUpdateType.NoValueUpdate, ValueUpdateType.Active, ValueUpdateType.Active };
            var data = new DataArrays
            {
                udt = values.Select((v, i) => start.AddSeconds(30 * i)).ToArray(),
                crds = values.Select(v => new Coordinates(37.6, 55.75, 0)).ToArray(),
                tabular = new Array[] { values, flags },
                tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { speed },
            };
            var result = rule.GetSwitchIndexesTabular(new SwitchIndexesParams(new RuleValueAccumulator(), data, false), values, flags, 0,
                new ComparerParams(new RuleContainer(rule, null, speed, null), speed, new GetValueHelpers(null, c => "", null, null, null)),
                Array.Empty<ValidatorDelegate>(), false, null);

            Assert.Equal(new[] { (1, SwitchPointType.ValueStarted), (4, SwitchPointType.ValueChanged) }, result.Items.Select(p => (p.Index, p.PointType)));
            Assert.Equal(TimeSpan.FromSeconds(90), result.Items[1].Duration);
        }

        [Fact]
        public void A_coordinate_dependent_speed_parameter_is_computed_with_the_entries_fields_not_with_the_tasks()
        {
            // the final Speed of the service's rule: a tabular parameter over the entries' NextSpeed, split as the data
            // handler compiles its parameters (a task parameter, and what reads it, go with the tasks)
            var speedPrm = new ZennoDor.Modules.DeviceDataHandler.DeviceParameter { name = "Speed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed" };
            var taskPrm = new ZennoDor.Modules.DeviceDataHandler.DeviceParameter { name = "Late", list = DevPrmsType.tskIndepTabPrm, returnType = ReturnType.Double };
            var afterTask = new ZennoDor.Modules.DeviceDataHandler.DeviceParameter { name = "LateSpeed", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double };
            afterTask.Dependencies.Add("Late");
            var settings = new ZennoDor.Modules.DeviceDataHandler.CalcPrmsSettings { parameters = new ZennoDor.Modules.DeviceDataHandler.DeviceParametersGroup[] { speedPrm, taskPrm, afterTask } };

            settings.separateParameters(out var crdIndependent, out var crdDependent, out var taskDependent, out _, out _, true);

            Assert.Empty(crdIndependent);
            Assert.Equal(new[] { "Speed" }, crdDependent.Select(p => p.name));
            Assert.Equal(new[] { "Late", "LateSpeed" }, taskDependent.Select(p => p.name));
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
