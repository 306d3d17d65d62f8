using FluentMigrator;

namespace DBDomain.Migrate
{
    [FluentMigrator.MigrationAttribute(201801120000)]
    public class To_20180112_0000: ForwardOnlyMigration
    {
        public override void Up()
        {
            //Удаление данных журнала MRuleLog, там были слишком большие объемы записи в PreviousData и Content
            Execute.Sql(@"update ""MRuleLog"" set ""PreviousData"" = null, ""Content"" = null where 1=1");
        }
    }
}
