/*
 * Makes Users.Login required. It first deletes, as raw SQL in the migration's transaction, every
 * user whose Login is null along with the rows that refer to them, deleting referencing rows
 * before the rows they point to. It then rebuilds the two login indexes around the altered column.
 */
using Dapper;
using FluentMigrator;
using System;
using System.Linq;

namespace DBDomain.Migrate
{
    [Migration(202001310000, TransactionBehavior.None)]
    public class To_20200131_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) =>
            {
                foreach (var table in new[]
                { "OrgGroupRole", "UserToken", "UInterface", "MRuleLogDetail", "OrgMessage", "UserCars", "UserGeos", "USetting" })
                    c.Execute($"delete from \"{table}\" where \"IDUSER\" in (select \"ID\" from \"Users\" where \"Login\" is NULL)", null, tr);

                // OrgRoleUI rows can only be found through OrgRole.IDUSER, so they are deleted
                // before OrgRole itself is cleared below.
                c.Execute("delete from \"OrgRoleUI\" where \"IDORGROLE\" in (select \"ID\" from \"OrgRole\" where \"IDUSER\" in (select \"ID\" from \"Users\" where \"Login\" is NULL))", null, tr);

                c.Execute("delete from \"MRuleLog\" where \"ResolveIDUser\" in (select \"ID\" from \"Users\" where \"Login\" is NULL)", null, tr);

                c.Execute("delete from \"OrgRole\" where \"IDUSER\" in (select \"ID\" from \"Users\" where \"Login\" is NULL)", null, tr);

                foreach (var table in new[] { "Payment", "PaymentPlan", "DeviceAccess", "MapNote" })
                    c.Execute($"delete from \"{table}\" where \"IDUSER\" in (select \"ID\" from \"Users\" where \"Login\" is NULL)", null, tr);

                // These rows are matched through CarList.IDUSER, but the CarList rows themselves
                // are not deleted here.
                foreach (var table in new[] { "ReportSchedule", "CarListItem", "CarListVItem" })
                    c.Execute($"delete from \"{table}\" where \"IDCL\" in (select \"ID\" from \"CarList\" where \"IDUSER\" in (select \"ID\" from \"Users\" where \"Login\" is NULL))", null, tr);

                // Chat lines are removed when either the sender or the receiver is a user with a
                // null Login.
                c.Execute($"delete from \"ChatLine\" where \"IDUSER_FROM\" in (select \"ID\" from \"Users\" where \"Login\" is NULL) or \"IDUSER_TO\" in (select \"ID\" from \"Users\" where \"Login\" is NULL)", null, tr);
                // Users rows go last, after every table above that refers to them has been
                // cleared.
                c.Execute($"delete from \"Users\" where \"Login\" is NULL", null, tr);
            });

            Delete.Index("IX_Users_Login").OnTable("Users");

            // Both indexes that involve Login are dropped before the column becomes a required
            // 128-character string and are recreated afterwards, with IX_Users covering State then
            // Login.
            Delete.Index("IX_Users").OnTable("Users");
            _ = Alter.Table("Users").AlterColumn("Login").AsString(128).NotNullable();
            _ = Create.Index("IX_Users_Login").OnTable("Users").OnColumn("Login").Ascending();
            _ = Create.Index("IX_Users").OnTable("Users").OnColumn("State").Ascending().OnColumn("Login").Ascending();
        }
    }
}
