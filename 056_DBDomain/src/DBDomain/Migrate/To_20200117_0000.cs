/*
 * Drops the Hash column from six tables, Cars, MapLayer, Org, GeoObject, Implement and Driver,
 * with one Delete.Column per table.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202001170000, TransactionBehavior.None)]
    public class To_20200117_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Delete.Column("Hash").FromTable("Cars");
            Delete.Column("Hash").FromTable("MapLayer");
            Delete.Column("Hash").FromTable("Org");
            Delete.Column("Hash").FromTable("GeoObject");
            Delete.Column("Hash").FromTable("Implement");
            Delete.Column("Hash").FromTable("Driver");
        }
    }
}
