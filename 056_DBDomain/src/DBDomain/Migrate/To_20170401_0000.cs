/*
 * Widens MRule Value and ValueTo to the int.MaxValue string length, keeping them NOT NULL, and
 * drops the IDPARM indexes of the three DailyStageProp tables.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201704010000)]
    public class To_20170401_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("MRule")
                .AlterColumn("Value").AsString(int.MaxValue).NotNullable()
                .AlterColumn("ValueTo").AsString(int.MaxValue).NotNullable();

            Delete.Index("IX_DailyStagePropString_IDPARM").OnTable("DailyStagePropString");
            Delete.Index("IX_DailyStagePropNumber_IDPARM").OnTable("DailyStagePropNumber");
            Delete.Index("IX_DailyStagePropDate_IDPARM").OnTable("DailyStagePropDate");
        }
    }
}
