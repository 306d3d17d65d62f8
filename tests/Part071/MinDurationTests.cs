using System;
using System.Reflection;
using AutoGRAPHMonitor;
using DryIoc;
using GarraTix;
using WebMapRSNET;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// RuleChecker's check of a switch point before it is notified (isValidForProcessing): the rule's minimal duration, the
    /// side of the event the rule runs on, and events older than a day.
    /// </summary>
    public class MinDurationTests
    {
        static bool isValid(RuleSetting rule, SwitchPointType type, TimeSpan? duration, DateTime dtEvent)
        {
            var container = new Container();
            container.RegisterDelegate<IContextLogger>(r => new ZennoDor.ContextLoggerImpl(NLog.LogManager.CreateNullLogger()),
                Reuse.Singleton, serviceKey: typeof(RuleChecker));
            var checker = new RuleChecker(container, new Config.GeneralElement(), "");
            var sw = new SwitchPointInfo(0, dtEvent, 80.0, 95.0, Coordinates.Empty, "", null, null, null, null, type, duration);
            var device = new ItemContainer(Guid.NewGuid(), "scheme", Guid.NewGuid(), 1001, TimeSpan.FromHours(1), rule.ExecType, null, null);
            var method = typeof(RuleChecker).GetMethod("isValidForProcessing", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)method.Invoke(checker, new object[] { sw, device, new RuleContainer(rule, null, null, null) });
        }

        [Fact]
        public void An_event_shorter_than_the_rules_minimal_duration_is_not_notified()
        {
            var rule = new RuleSetting { ID = Guid.NewGuid(), MinDuration = 60, ExecType = RuleExecuteType.Start, Action = new RuleAction() };
            var at = DateTime.UtcNow.AddMinutes(-5);

            Assert.False(isValid(rule, SwitchPointType.Enter, TimeSpan.FromSeconds(30), at));
            Assert.True(isValid(rule, SwitchPointType.Enter, TimeSpan.FromSeconds(90), at));
        }

        [Fact]
        public void A_rule_on_the_start_of_an_event_takes_no_leave_point_and_none_older_than_a_day()
        {
            var rule = new RuleSetting { ID = Guid.NewGuid(), ExecType = RuleExecuteType.Start, Action = new RuleAction() };

            Assert.False(isValid(rule, SwitchPointType.Leave, null, DateTime.UtcNow.AddMinutes(-5)));
            Assert.False(isValid(rule, SwitchPointType.Enter, null, DateTime.UtcNow.AddDays(-2)));
        }
    }
}
