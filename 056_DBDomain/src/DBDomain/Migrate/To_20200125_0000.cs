using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(202001250000, TransactionBehavior.None)]
    public class To_20200125_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Alter.Table("MRule").AddColumn("WindowSize").AsInt32().Nullable();
        }
    }
}
