/*
 * Adds a nullable, unbounded string column Options2FA to Users, so existing rows get null.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202007090000L)]
    public class To_20200709_0000 : MigrationAbstract
    {
        public override void Up()
        {
            this.Alter.Table("Users")
                .AddColumn("Options2FA").AsString(int.MaxValue).Nullable();
        }
    }
}
