/*
 * Deletes USetting rows of type TripSplitterIndex whose Value begins with '{', running the
 * parameterized query through Dapper on the migration's transaction.
 */
using FluentMigrator;
using DBLayer;
using Dapper;

namespace DBDomain.Migrate
{
    [Migration(202007060000L)]
    public class To_20200706_0000 : MigrationAbstract
    {
        public override void Up()
        {
            this.Execute.WithConnection((c, tr) =>
            {
                c.Execute(@"delete from ""USetting"" where ""IDT"" = @IDT and (""Value"" like '{%')", new { IDT = SettingType.TripSplitterIndex }, tr);
            });
        }
    }
}
