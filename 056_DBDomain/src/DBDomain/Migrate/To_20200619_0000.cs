/*
 * Adds the non-null integer column ShowMode to App, default 0, and fills it from the old
 * ShowAsWindow (2) and ShowOnToolbar (1) flags, comparing with 1 on MSSQL and with true on
 * Postgres.
 */
using FluentMigrator;



namespace DBDomain.Migrate
{
    [Migration(202006190000L)]
    public class To_20200619_0000 : MigrationAbstract
    {
        public override void Up()
        {
            this.Alter.Table("App")
                .AddColumn("ShowMode").AsInt32()
                .NotNullable()
                .WithDefaultValue(0);

            this.IfDatabase(MSSQL).Update.Table("App")
                .Set(new{ShowMode = 2})
                .Where(new{ShowAsWindow = 1});
            // Runs after the window update, so a row with both flags set ends with ShowMode 1.
            this.IfDatabase(MSSQL).Update.Table("App")
                .Set(new{ShowMode = 1})
                .Where(new{ShowOnToolbar = 1});
            this.IfDatabase(POSTGRES).Update.Table("App")
                .Set(new{ShowMode = 2})
                .Where(new{ShowAsWindow = true});
            this.IfDatabase(POSTGRES).Update.Table("App")
                .Set(new{ShowMode = 1})
                .Where(new{ShowOnToolbar = true});
        }
    }
}
