/*
 * Creates OrgProperty, a name/value store keyed by the UID column.
 */
using System;
using System.Linq;
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201808250000, TransactionBehavior.None)]
    public class To_20180825_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            var tableName = "OrgProperty";
            Create.Table(tableName).WithBaseLoggableEntity()
                .WithColumn("Name").AsString(128).NotNullable()
                .WithColumn("Value").AsString(Int32.MaxValue).NotNullable();

            // The unique pair of UID and Name lets each UID hold a given property name at most
            // once.
            Create.Index("IX_OrgProperty_UID_Name").OnTable(tableName).WithOptions().Unique()
                .OnColumn("UID").Ascending()
                .OnColumn("Name").Ascending();
        }
    }
}
