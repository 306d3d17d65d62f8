/*
 * Adds a nullable Icon column of up to 64 characters to VirtualTreeCar, so existing trees start
 * with no icon.
 */
namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806030000, FluentMigrator.TransactionBehavior.None)]
    public class AddVirtualTreeCarIcon : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("VirtualTreeCar")
                .AddColumn("Icon")
                .AsString(64)
                .Nullable()
                ;
        }
    }
    
}
