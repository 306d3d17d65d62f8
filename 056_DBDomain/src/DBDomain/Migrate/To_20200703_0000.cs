/*
 * Widens MRule's ValidatorSpeed and ValidatorParam to nullable strings of the provider's maximum
 * text length.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202007030000L)]
    public class To_20200703_0000 : MigrationAbstract
    {
        public override void Up()
        {
            this.Alter.Table("MRule")
                .AlterColumn("ValidatorSpeed").AsString(int.MaxValue).Nullable()
                .AlterColumn("ValidatorParam").AsString(int.MaxValue).Nullable();
        }
    }
}
