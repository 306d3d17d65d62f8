/*
 * Drops the ConfigDesktop column from Org together with any data it holds.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202009170000)]
    public class To_20200917_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Delete.Column("ConfigDesktop").FromTable("Org");
        }
    }
}
