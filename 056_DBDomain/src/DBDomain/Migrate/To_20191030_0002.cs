/*
 * Drops the Cars, CGroups, GFs and GFGroups columns from Token, with a single local holding the
 * table name for all four deletions.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201910300002, TransactionBehavior.None)]
    public class To_20191030_0002 : ForwardOnlyMigration
    {
        public override void Up()
        {
            var table = "Token";

            Delete.Column("Cars").FromTable(table);
            Delete.Column("CGroups").FromTable(table);
            Delete.Column("GFs").FromTable(table);
            Delete.Column("GFGroups").FromTable(table);
        }
    }
}
