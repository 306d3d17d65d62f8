using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using Tests.Common;
using WebMapRSNET;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// A rule with a mail action stored in the migrated PostgreSQL database, read back and loaded by the service.
    /// </summary>
    [Collection("PostgreSQL")]
    public class RuleStoreTests
    {
        [PostgresFact]
        public void A_stored_rule_keeps_its_condition_and_mail_action_for_the_service()
        {
            MigratedDatabase.EnsureDatabase();
            var org = new DBOrg { Name = "rules org", State = true, EnabledChannels = NotifyType.Mail, MobileColumns = new MobileColumns(),
                GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
            var action = MRuleAction.Default();
            action[NotifyType.Mail] = new MRuleActionItem("default", "driver@example.org", true);
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                db.Save(org);
                db.Save(new DBMRule
                {
                    IDC = org.ID, Name = "speeding", State = true, ExecType = MRuleExecuteType.Start,
                    Condition = new RuleCondition
                    {
                        Items = new[] { new RuleParamItem { Parameter = "Speed", ParameterType = MRuleParameterType.Tabular,
                            Condition = MRuleType.MoreThan, Value = "90", ValueType = typeof(double).FullName,
                            ValueTo = "0", ValueToType = typeof(double).FullName } }
                    },
                    MsgTemplate = MultiLangText.ConvertText("{Speed}"),
                    Action = action,
                });
            }

            DBMRule back;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                back = db.MRules.Single(p => p.IDC == org.ID);
            var rule = new RuleSettingExt(new DBRuleSnapshotItem { MRule = back, OrgName = org.Name }, new RuleCar[0],
                new Dictionary<int, DBUser>(), NLog.LogManager.CreateNullLogger());

            Assert.Equal(90.0, rule.Value1);
            Assert.Equal(new[] { "driver@example.org" }, rule.NotifyTargets[NotifyType.Mail].Select(p => p.Value));
        }
    }
}
