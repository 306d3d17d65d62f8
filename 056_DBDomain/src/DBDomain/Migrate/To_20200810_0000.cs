/*
 * Removes a fixed set of USetting rows by ID, issuing one row delete per listed ID. IDs that are
 * already absent match nothing and do not stop the loop.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 02A0: Удалил ненужные параметры классов из пользовательских настроек
    /// </summary>
    [Migration(202008100000, TransactionBehavior.None)]
    public class To_20200810_0000 : MigrationAbstract
    {
        public override void Up()
        {
            var UnusedClassParams = new int[] { 4, 19, 25, 31, 35, 38, 39, 41 };
            foreach(var paramId in UnusedClassParams)
            {
                Delete.FromTable("USetting").Row(new { ID = paramId });
            }
        }
    }
}
