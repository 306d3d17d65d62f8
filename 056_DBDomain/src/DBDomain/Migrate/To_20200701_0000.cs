/*
 * Moves the app-to-org link out of App.IDC into a new AppOrg table, so an app can belong to many
 * orgs. It also adds a matching AppOrgGroup table for org groups. Existing links are copied before
 * the old column is dropped.
 */
using FluentMigrator;
using System.Data;

namespace DBDomain.Migrate
{
    [Migration(202007010000L)]
    public class To_20200701_0000 : MigrationAbstract
    {
        public override void Up()
        {
            this.Create.Table("AppOrg")
                .WithBaseLoggableEntity()
                .WithColumn("IDC").AsInt32().NotNullable()
                    .ForeignKey("FK_AppOrg_Org", "Org", "ID").OnDelete(Rule.Cascade)
                .WithColumn("IDAPP").AsInt32().NotNullable();

            // Copies UID and timestamps from each App row, so the AppOrg row for app ID N keeps
            // that app's IDC; it must run before IDC is deleted.
            this.Execute.Sql(@"
insert into ""AppOrg"" (""UID"", ""_Created"", ""_Updated"", ""IDC"", ""IDAPP"")
select	""UID"", ""_Created"", ""_Updated"", ""IDC"", ""ID""
from	""App"" ");

            this.Delete.ForeignKey(@"FK_App_Org").OnTable("App");
            this.Delete.Column("IDC").FromTable("App");
            // The foreign key to App is added only after the copy, with the same cascade rule as
            // the org link.
            this.Alter.Table("AppOrg")
                .AlterColumn("IDAPP").AsInt32().NotNullable()
                    .ForeignKey("FK_AppOrg_App", "App", "ID").OnDelete(Rule.Cascade);
            this.Create.Index("IX_AppOrg").OnTable("AppOrg")
                .OnColumn("IDC").Ascending()
                .OnColumn("IDAPP").Ascending()
                .WithOptions().Unique();

            this.Create.Table("AppOrgGroup")
                .WithBaseLoggableEntity()
                .WithColumn("IDG").AsInt32().NotNullable()
                    .ForeignKey("FK_AppOrgGroup_OrgGroup", "OrgGroup", "ID").OnDelete(Rule.Cascade)
                .WithColumn("IDAPP").AsInt32().NotNullable()
                    .ForeignKey("FK_AppOrgGroup_App", "App", "ID").OnDelete(Rule.Cascade);
            this.Create.Index("IX_AppOrgGroup").OnTable("AppOrgGroup")
                .OnColumn("IDG").Ascending()
                .OnColumn("IDAPP").Ascending()
                .WithOptions().Unique();
        }
    }
}
