using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 2B21: Починил критическую ошибку логина в виде AGS
    /// </summary>
    [Migration(202008060000, TransactionBehavior.None)]
    public class To_20200806_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // No earlier step of this schema adds the column, so it is added here (NULL for all).
            Alter.Table("Users").AddColumn("Properties").AsString(int.MaxValue).Nullable();

            // A user whose Properties is NULL gets an object with an empty Mail item. Rows that
            // already have a value are left as they are.
            Update.Table("Users").Set(new { Properties = "{\"Items\":{\"Mail\":\"\"}}" }).Where(new { Properties = (object)null });
        }
    }
}
