/*
 * Removes the USetting rows whose ID is 39 or 35, each with its own delete expression.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201805070000, TransactionBehavior.Default, null)]
    public class To_20180507_0000 : MigrationAbstract
    {
        public override void Up()
        {
            base.Delete.FromTable("USetting").Row(new {ID = 39});
            base.Delete.FromTable("USetting").Row(new {ID = 35});
        }
    }
}
