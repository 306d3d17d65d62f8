/*
 * Sets IDT to 0 on every UInterface row before making the column a non-nullable integer, so no
 * null is left when the constraint applies.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202001100000, TransactionBehavior.None)]
    public class To_20200110_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Update.Table("UInterface")
                .Set(new { IDT = 0 })
                .AllRows();

            _ = Alter.Table("UInterface").AlterColumn("IDT").AsInt32().NotNullable();
        }
    }
}
