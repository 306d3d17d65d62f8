/*
 * Drops twelve per-field address, contact and registration columns from Org. It must run after
 * To_20200714_0001, which reads these columns to build Details.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 05A0: Показ карт в заданных группах
    /// </summary>
    [Migration(202007140002, TransactionBehavior.None)]
    public class To_20200714_0002 : MigrationAbstract
    {
        public override void Up()
        {
            var orgColumns = new[] { "AddrLoc", "AddrLaw", "Country", "ZIP", "City", "Street", "ContactName", "ContactPhone", "INN", "KPP", "OGRN", "BankDetails" };

            foreach (var orgColumn in orgColumns)
            {
                Delete.Column(orgColumn).FromTable("Org");
            }
        }
    }
}
