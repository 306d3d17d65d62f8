/*
 * Adds a nullable, unbounded Comment string column to CarProperty, so existing rows get null.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201910300000, TransactionBehavior.None)]
    public class To_20191030_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Alter.Table("CarProperty").AddColumn("Comment").AsString(int.MaxValue).Nullable();
        }
    }
}
