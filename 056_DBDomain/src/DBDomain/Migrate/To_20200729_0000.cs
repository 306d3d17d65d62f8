/*
 * Switches one SysParam value from "1" to "0"; any other value is left as is, and a missing row
 * means nothing changes.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    //ID параметра для сброса
    //ResetSensorsParam = 26
    [Migration(202007290000, TransactionBehavior.None)]
    public class To_20200729_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.Sql($"update \"SysParam\" set \"Value\" = '0' where \"ID\"={26} and \"Value\"='1'");
        }
    }
}
