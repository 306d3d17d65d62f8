/*
 * Redefines Users.Mail as a nullable string of at most 200 characters.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202009080000)]
    public class To_20200908_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Alter.Table("Users").AlterColumn("Mail").AsString(200).Nullable();
        }
    }
}
