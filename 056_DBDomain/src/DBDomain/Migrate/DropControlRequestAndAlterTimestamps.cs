/*
 * Drops the TControlRequest table, then makes the _Created and _Updated columns of TControl
 * required date-time columns.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201807070000, FluentMigrator.TransactionBehavior.None)]
    public class DropControlRequestAndAlterTimestamps : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            Delete.Table("TControlRequest");

            Alter.Table("TControl")
                .AlterColumn("_Created").AsDateTime().NotNullable()
                .AlterColumn("_Updated").AsDateTime().NotNullable()
                ;
            
        }
    }
}
