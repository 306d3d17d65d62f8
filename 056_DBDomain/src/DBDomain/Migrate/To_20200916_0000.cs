/*
 * Retypes CarProperty.ValueInt through AsCustom, which passes numeric(18,4) to the database as
 * written: 18 digits in total, four after the point.
 */
using System;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(202009160000L)]
    public class To_20200916_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Alter
                .Table("CarProperty")
                .AlterColumn("ValueInt").AsCustom("numeric(18,4)").Nullable();
        }
    }
}
