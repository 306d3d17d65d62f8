/*
 * Adds a nullable ExternalServices string column to Org, as a forward-only migration with no
 * wrapping transaction.
 */
using System;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201805270001, FluentMigrator.TransactionBehavior.None)]
    public class AddOrgExternalServices : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            // Int32.MaxValue as the length asks for the provider's largest string type.
            Alter.Table("Org")
                .AddColumn("ExternalServices")
                .AsString(Int32.MaxValue)
                .Nullable()
                ;
        }
    }
    
}
