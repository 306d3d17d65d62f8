/*
 * Grants the car and geo virtual-tree management rights to each role that already holds the
 * org-change right, then writes each changed role back to the Roles table.
 */
using Dapper;
using FluentMigrator;
using System;
using System.Linq;
using DBLayer;

namespace DBDomain.Migrate
{
    [Migration(201909130000, TransactionBehavior.None)]
    public class To_20190913_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) =>
            {
                var list = c.Query<DBRole>("select * from \"Roles\"", transaction: tr);
                // ToArray builds the full list of matching roles before any of their Rights are
                // changed, so the filter sees only the original rights.
                foreach (var i in list.Where(p => p.Rights.Contains(DBLayer.RoleRights.OrgChange)).ToArray())
                {
                    i.Rights = i.Rights.Concat(new[] { RoleRights.CarVirtualTreeManage, RoleRights.GeoVirtualTreeManage }).ToArray();
                    // The row is written from the role's Data property within the transaction tr,
                    // and roles without OrgChange are left as they were.
                    c.Execute("update \"Roles\" set \"Data\" = @Data where \"ID\" = @ID", new { i.ID, i.Data }, tr);
                }
            });
        }
    }
}
