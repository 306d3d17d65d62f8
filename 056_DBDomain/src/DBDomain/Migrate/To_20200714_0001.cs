/*
 * Adds a Details column to Org and fills it for each existing row with JSON built from that row's
 * separate address, contact and registration columns. Each row is read through the Org_20200714
 * shape, packed into an OrgDetails, passed through Validate, serialized and written back by ID
 * within the migration transaction.
 */
using Dapper;
using DBLayer;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 05A0: Показ карт в заданных группах
    /// </summary>
    [Migration(202007140001, TransactionBehavior.None)]
    public class To_20200714_0001 : MigrationAbstract
    {
        public override void Up()
        {
            // The "{}" default lets a NOT NULL column be added to a table that already has rows;
            // the loop below then overwrites it row by row.
            Alter.Table("Org").AddColumn("Details").AsString(int.MaxValue).NotNullable().WithDefaultValue("{}");

            Execute.WithConnection((c, tr) => {
                // Dapper fills Org_20200714 by matching the selected column names to its property
                // names.
                foreach (var org in c.Query<Org_20200714>($"select * from \"Org\"", null, tr))
                {
                    var details = new OrgDetails()
                    {
                        AddrLoc = org.AddrLoc,
                        AddrLaw = org.AddrLaw,
                        Country = org.Country,
                        ZIP = org.ZIP,
                        City = org.City,
                        Street = org.Street,
                        ContactName = org.ContactName,
                        ContactPhone = org.ContactPhone,
                        INN = org.INN,
                        KPP = org.KPP,
                        OGRN = org.OGRN
                    }.Validate();

                    c.Execute($"update \"Org\" set \"Details\"=@Details where \"ID\"=@ID", new { Details = Newtonsoft.Json.JsonConvert.SerializeObject(details), ID = org.ID }, tr);
                }

            });
        }
    }
}
