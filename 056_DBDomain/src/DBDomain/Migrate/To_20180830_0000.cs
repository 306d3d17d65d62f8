using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201808300000, TransactionBehavior.None)]
    public class To_20180830_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Existing tokens are given a loopback address; 45 characters leave room for IPv6
            // text.
            Alter.Table("UserToken")
                .AddColumn("LastAddress").AsString(45).NotNullable().WithDefaultValue("127.0.0.1")
                ;
        }
    }
}
