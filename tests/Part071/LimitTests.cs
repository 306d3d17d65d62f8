using System;
using System.Reflection;
using DBLayer;
using DryIoc;
using Tests.Common;
using WebMapRSNET;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// The per-day limits of a user's notices in an organisation: DatabaseMonitor reads them from the user's settings and
    /// counts the notices of the day in MRuleLogDetail, and reads the channels each organisation enables (the notifier asks
    /// IsChannelAllowed and IsLimitAllowed before it sends).
    /// </summary>
    [Collection("PostgreSQL")]
    public class LimitTests
    {
        static IDatabaseMonitor monitorWithLimits(DBStorage db)
        {
            var container = new Container();
            container.RegisterDelegate<GarraTix.IContextLogger>(r => new ZennoDor.ContextLoggerImpl(NLog.LogManager.CreateNullLogger()),
                Reuse.Singleton, serviceKey: typeof(DatabaseMonitor));
            var web = new Config.WebElement();
            web.Host = "http://localhost:1";
            var monitor = new DatabaseMonitor(container, new Config.GeneralElement(), web);
            var read = typeof(DatabaseMonitor).GetMethod("readLimits", BindingFlags.Instance | BindingFlags.NonPublic);
            var limits = read.Invoke(monitor, new object[] { db });
            typeof(DatabaseMonitor).GetMethod("updateLimitations", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new[] { limits });
            typeof(DatabaseMonitor).GetMethod("updateEnabledChannels", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new[] { limits });
            return monitor;
        }

        /// <summary>An organisation's channels as its row enables them: mail disabled, SMS enabled.</summary>
        [PostgresFact]
        public void An_organisation_with_mail_disabled_gets_no_mail()
        {
            MigratedDatabase.EnsureDatabase();
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                var org = new DBOrg { Name = "sms only", State = true, EnabledChannels = NotifyType.SMS, MobileColumns = new MobileColumns(),
                    GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
                db.Save(org);
                var monitor = monitorWithLimits(db);

                Assert.False(monitor.IsChannelAllowed(org.ID, NotifyType.Mail));
                Assert.True(monitor.IsChannelAllowed(org.ID, NotifyType.SMS));
            }
        }

        [PostgresFact]
        public void A_user_with_a_daily_mail_limit_of_one_gets_no_second_mail_that_day_but_other_channels_go_on()
        {
            MigratedDatabase.EnsureDatabase();
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                var org = new DBOrg { Name = "limits org", State = true, EnabledChannels = NotifyType.Mail, MobileColumns = new MobileColumns(),
                    GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
                db.Save(org);
                var user = new DBUser { Login = "limits-" + Guid.NewGuid().ToString("N"), FIO = "Driver", State = true, InterfaceTheme = "", Action = new UserActionItems() };
                db.Save(user);
                db.Save(new DBUSetting { IDT = SettingType.RuleLimit, IDUSER = user.ID, IDORG = org.ID,
                    Value = new MRuleLimit { LimitType = MRuleLimitType.Day, NMail = 1 }.ToJson() });

                var monitor = monitorWithLimits(db);

                Assert.True(monitor.IsLimitAllowed(org.ID, user.ID, NotifyType.Mail, db));

                var car = new DBCar { Name = "Truck", IDC = org.ID, IDDEV = 4712 };
                db.Save(car);
                var rule = new DBMRule { IDC = org.ID, Name = "speeding", State = true, ExecType = MRuleExecuteType.Start,
                    Condition = new RuleCondition(), MsgTemplate = MultiLangText.ConvertText("{Speed}"), Action = MRuleAction.Default() };
                db.Save(rule);
                var log = new DBMRuleLog { IDC = org.ID, IDMR = rule.ID, IDCAR = car.ID, DTEvent = DateTime.UtcNow, DTCheck = DateTime.UtcNow,
                    Subject = "Speed", Message = "Speed 95", Parameter = "Speed" };
                db.Save(log);
                db.Save(new DBMRuleLogDetail { IDMRL = log.ID, IDUSER = user.ID, DT = DateTime.UtcNow, NotifyType = NotifyType.Mail,
                    Target = "driver@example.org" });

                Assert.False(monitor.IsLimitAllowed(org.ID, user.ID, NotifyType.Mail, db));
                Assert.True(monitor.IsLimitAllowed(org.ID, user.ID, NotifyType.SMS, db));
            }
        }
    }
}
