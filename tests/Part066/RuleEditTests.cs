using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using Map.Extensions.Models;
using Newtonsoft.Json;
using Tests.Common;
using WebMapRSNET;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// A rule as the rule editor posts it, saved to the migrated PostgreSQL database and loaded by the notification service.
    /// </summary>
    [Collection("PostgreSQL")]
    public class RuleEditTests
    {
        [PostgresFact]
        public void A_rule_saved_by_the_editor_is_checked_by_the_service_on_its_parameter_and_value()
        {
            MigratedDatabase.EnsureDatabase();
            var org = new DBOrg { Name = "editor org", State = true, EnabledChannels = NotifyType.Mail, MobileColumns = new MobileColumns(),
                GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                db.Save(org);
            // the editor keys a parameter as "type:name"; the mail list keeps the valid addresses only
            var form = JsonConvert.DeserializeObject<MRuleEditModel>(JsonConvert.SerializeObject(new
            {
                ID = 0, IDC = org.ID, Name = "speeding", State = true, ExecType = (int)MRuleExecuteType.Start,
                Condition = (int)MRuleType.MoreThan, Param = "0:Speed", Value1 = "60", Value1Type = typeof(double).FullName,
                TargetType = MRuleTargetType.Car, TargetID = 0,
                Schedule = new { Enabled = true, Mode = 1, Simple = new object[0], Custom = new[] { new { Flags = 1, From = "08:00", To = "18:30" } } },
                Actions = new { onMail = true, Mails = "driver@example.org, no-mail" },
            }));

            int id;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                Assert.True(form.Save(db, null, MultiLangText.ConvertText("{Speed}"), MultiLangText.ConvertText("")));
                id = form.ID;
            }

            DBMRule back;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                back = db.MRules.Single(p => p.ID == id);
            var item = Assert.Single(back.Condition.Items);
            Assert.Equal(MRuleParameterType.Tabular, item.ParameterType);
            Assert.Equal("Speed", item.Parameter);
            Assert.Equal(new TimeSpan(18, 30, 0), Assert.Single(back.Schedule.CustomItems).To);
            var rule = new RuleSettingExt(new DBRuleSnapshotItem { MRule = back, OrgName = org.Name }, new RuleCar[0],
                new Dictionary<int, DBUser>(), NLog.LogManager.CreateNullLogger());
            Assert.Equal(60.0, rule.Value1);
            Assert.Equal(new[] { "driver@example.org" }, rule.NotifyTargets[NotifyType.Mail].Select(p => p.Value));
        }
    }
}
