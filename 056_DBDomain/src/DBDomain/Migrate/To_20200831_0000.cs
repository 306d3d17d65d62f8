/*
 * Fills NULL Users.Action values with the serialized default actions and then makes the column NOT
 * NULL. The update must come first, or the alter would fail on rows that still hold NULL.
 */
using FluentMigrator;
using Dapper;
using DBLayer;

namespace DBDomain.Migrate
{
    [Migration(202008310000)]
    public class To_20200831_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.WithConnection((c,tr) =>
            {
                c.Execute("update \"Users\" set \"Action\"=@Action where \"Action\" is NULL", new { Action = DBLayer.UserActionItems.Default.ToJson() }, tr);
            });

            Alter.Table("Users").AlterColumn("Action").AsString(int.MaxValue).NotNullable();
        }
    }
}
