/*
 * Changes CarProperty.Name to a non-null string of at most 128 characters, forward only.
 */
using FluentMigrator;


namespace DBDomain.Migrate
{
    [Migration(202006260000L)]
    public class To_20200626_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            this.Alter.Table("CarProperty")
                .AlterColumn("Name").AsString(128).NotNullable();
        }
    }
}
