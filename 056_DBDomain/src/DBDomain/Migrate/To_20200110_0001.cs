/*
 * Removes the ConfigStoreLength column from Cars, GeoObject, Driver, Implement, Org and MapLayer.
 * On the first four tables the named index is dropped, then the column, and the index is rebuilt
 * under the same name on IDC and Type, with IDDEV added for Cars.
 */
using FluentMigrator;
using System;
using System.Linq;

namespace DBDomain.Migrate
{
    [Migration(202001100001, TransactionBehavior.None)]
    public class To_20200110_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Each index is dropped before its table's column and created again after it, so the
            // column is never removed while that index exists.
            Delete.Index("IX_Car_Cars").OnTable("Cars");
            Delete.Column("ConfigStoreLength").FromTable("Cars");
            _ = Create.Index("IX_Car_Cars").OnTable("Cars").OnColumn("IDC").Ascending()
                .OnColumn("Type").Ascending()
                .OnColumn("IDDEV").Ascending();

            Delete.Index("IX_GeoObject_IDC").OnTable("GeoObject");
            Delete.Column("ConfigStoreLength").FromTable("GeoObject");
            _ = Create.Index("IX_GeoObject_IDC").OnTable("GeoObject").OnColumn("IDC").Ascending()
                .OnColumn("Type").Ascending();

            Delete.Index("IX_Driver_IDC").OnTable("Driver");
            Delete.Column("ConfigStoreLength").FromTable("Driver");
            _ = Create.Index("IX_Driver_IDC").OnTable("Driver").OnColumn("IDC").Ascending()
                .OnColumn("Type").Ascending();

            Delete.Index("IX_Implement_IDC").OnTable("Implement");
            Delete.Column("ConfigStoreLength").FromTable("Implement");
            _ = Create.Index("IX_Implement_IDC").OnTable("Implement").OnColumn("IDC").Ascending()
                .OnColumn("Type").Ascending();

            // Org and MapLayer only lose the column, and no index on them is touched.
            Delete.Column("ConfigStoreLength").FromTable("Org");
            Delete.Column("ConfigStoreLength").FromTable("MapLayer");
        }
    }
}
