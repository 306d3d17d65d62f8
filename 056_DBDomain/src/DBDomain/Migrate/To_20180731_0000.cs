/*
 * Adds a nullable Hash column of up to 40 characters to each of six tables in turn.
 */
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201807310000, TransactionBehavior.None)]
    public class To_20180731_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            string[] tables = { "Cars", "GeoObject", "Driver", "Implement", "MapLayer", "Org" };
            foreach (string table in tables)
            {
                // Nullable, so existing rows need no value until a later step fills them.
                Alter.Table(table).AddColumn("Hash").AsString(40).Nullable();
            }
        }
    }
}
