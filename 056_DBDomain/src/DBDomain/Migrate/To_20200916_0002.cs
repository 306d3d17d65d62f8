/*
 * Adds the DeleteExpired and NotifyAboutDeletion booleans to Users. Both are NOT NULL, so the
 * BOOL_FALSE default fills every existing row and they start out as false.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(202009160002L)]
    public class To_20200916_0002 : MigrationAbstract
    {
        public override void Up()
        {
            Alter
                .Table("Users")
                .AddColumn("DeleteExpired").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("NotifyAboutDeletion").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
            ;
        }
    }
}
