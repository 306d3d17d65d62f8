using System;
using System.Collections.Generic;
using System.Reflection;
using AutoGRAPHMonitor;
using BrariNo;
using DryIoc;
using WebMapRSNET;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// DatabaseMonitor's reload of the rules of the organisations whose rules changed: the devices it checks follow the rules.
    /// </summary>
    public class RuleReloadTests
    {
        [Fact]
        public void The_devices_of_an_organisation_whose_rules_are_all_gone_are_no_longer_checked()
        {
            var container = new Container();
            container.RegisterDelegate<GarraTix.IContextLogger>(r => new ZennoDor.ContextLoggerImpl(NLog.LogManager.CreateNullLogger()),
                Reuse.Singleton, serviceKey: typeof(DatabaseMonitor));
            var web = new Config.WebElement();
            web.Host = "http://localhost:1";
            var monitor = new DatabaseMonitor(container, new Config.GeneralElement(), web);
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // checked so far: device 1001 of organisation 7 and device 2001 of organisation 8
            ((ThreadSafeObject<Dictionary<int, ItemContainer>>)typeof(DatabaseMonitor).GetField("rules", flags).GetValue(monitor)).Write(o =>
            {
                foreach (var (serial, org) in new[] { (1001, 7), (2001, 8) })
                    o.Add(serial, new ItemContainer(Guid.NewGuid(), "org " + org, Guid.NewGuid(), serial, TimeSpan.FromMinutes(15),
                        RuleExecuteType.Start, new Dictionary<string, object>(), new string[0]) { IDC = org });
                return 0;
            });

            // organisation 7's last rule is gone: the pass queues it with no snapshot and reads no rules for it
            typeof(DatabaseMonitor).GetMethod("rulesLoad", flags, null,
                new[] { typeof(Dictionary<int, DBRuleSnapshotOrg>), typeof(Dictionary<int, RuleSettingExt[]>) }, null)
                .Invoke(monitor, new object[] { new Dictionary<int, DBRuleSnapshotOrg> { [7] = null }, new Dictionary<int, RuleSettingExt[]> { [7] = null } });

            Assert.Null(monitor.GetRules(1001));
            Assert.NotNull(monitor.GetRules(2001));
        }
    }
}
