/*
 * Deletes a fixed list of SysParam rows by ID, one delete per ID, in array order.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 2A00: Удаление неиспользуемых параметров системы
    /// </summary>
    [Migration(202007300000, TransactionBehavior.None)]
    public class To_20200730_0000 : MigrationAbstract
    {
        public override void Up()
        {
            var UnusedSysParams = new int[] { 1, 8, 9, 11, 12, 15, 16, 17, 19, 20, 22, 29, 30, 31, 36, 38, 49, 53, 57, 58 };
            foreach (var paramId in UnusedSysParams)
            {
                // The anonymous object becomes the condition ID = paramId; an ID with no matching
                // row deletes nothing.
                Delete.FromTable("SysParam").Row(new { ID = paramId });
            }
        }
    }
}
