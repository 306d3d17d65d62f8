/*
 * Adds a nullable Name column of up to 128 characters to ReportSchedule and makes Users.Login
 * nullable at 128 characters.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201706080000)]
    public class To_20170608_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("ReportSchedule")
                .AddColumn("Name").AsString(128).Nullable();
            Alter.Table("Users")
                .AlterColumn("Login").AsString(128).Nullable();
        }
    }
}
