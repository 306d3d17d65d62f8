namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201806040000, FluentMigrator.TransactionBehavior.None)]
    public class AddOldIdToVirtualTreeCars : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            // Nullable holders for pelrimex from the earlier data, filled only for rows carried over
            // from it.
            Alter.Table("VirtualTreeCar")
                .AddColumn("_OLDID")
                .AsInt32()
                .Nullable()
                ;

            Alter.Table("VirtualTreeCarItem")
                .AddColumn("_OLDID")
                .AsInt32()
                .Nullable()
                ;

        }
    }
    
}
