/*
 * Fills in the Hash columns added by migration 201807310000, which runs earlier because its
 * version number is lower. For each Org, it stores the hash of the org's ConfigStore. It then
 * hashes the ConfigStore of every Cars, GeoObject, Driver, Implement and MapLayer row whose IDC is
 * that org's ID. All queries and updates share the one connection and transaction that Up obtains.
 */
using System.Data;
using System.Linq;
using Dapper;
using DBDomain.Migrate;
using DBLayer;
using FluentMigrator;
using Shared;

namespace DBDomain.Migrate
{
    [Migration(201807310001, TransactionBehavior.None)]
    public class To_20180731_0001 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) =>
            {
                processTables(c, tr,
                    "select \"ID\", \"Name\", \"ConfigStore\" from \"Org\"",
                    "update \"Org\" set \"Hash\" = @Hash where \"ID\" = @ID",
                    "select \"ID\", \"ConfigStore\" from \"{0}\" where \"IDC\" = @IDC",
                    "update \"{0}\" set \"Hash\" = @Hash where \"ID\" = @ID"
                    );
            });
        }

        void processTables(IDbConnection c, IDbTransaction tr,
            string queryGetOrgs, string queryUpdateHash, string querySelectConfigStore, string queryUpdateTable)
        {
            // ToArray materialises the whole org list before the loop sends updates on the same
            // connection.
            foreach (var entity in c.Query<DBOrg>(queryGetOrgs, null, tr).ToArray())
            {
                // The anonymous object supplies @ID and @Hash by property name.
                c.Execute(queryUpdateHash, new { entity.ID, Hash = entity.ConfigStore.GetHash() }, tr);

                processObjects<DBCar>(c, tr, entity.ID,
                    string.Format(querySelectConfigStore, "Cars"),
                    string.Format(queryUpdateTable, "Cars"));
                processObjects<DBGeoObject>(c, tr, entity.ID,
                    string.Format(querySelectConfigStore, "GeoObject"),
                    string.Format(queryUpdateTable, "GeoObject"));
                processObjects<DBDriver>(c, tr, entity.ID,
                    string.Format(querySelectConfigStore, "Driver"),
                    string.Format(queryUpdateTable, "Driver"));
                processObjects<DBImplement>(c, tr, entity.ID,
                    string.Format(querySelectConfigStore, "Implement"),
                    string.Format(queryUpdateTable, "Implement"));
                processObjects<DBMapLayer>(c, tr, entity.ID,
                    string.Format(querySelectConfigStore, "MapLayer"),
                    string.Format(queryUpdateTable, "MapLayer"));
            }
        }

        /// <summary>
        /// T only needs ID and ConfigStore populated, which is all the select returns. Rows
        /// belonging to other orgs are left untouched.
        /// </summary>
        void processObjects<T>(IDbConnection c, IDbTransaction tr, int orgID,
            string querySelectConfigStore, string queryUpdateTable)
            where T: BaseConfigurableItem, new()
        {
            var query = c.Query<T>(querySelectConfigStore, new { IDC = orgID }, tr);

            foreach (var device in query)
            {
                // Each row is updated separately, matched by its ID.
                c.Execute(queryUpdateTable, new { device.ID, Hash = device.ConfigStore.GetHash() }, tr);
            }
        }
    }
}
