/*
 * Creates the ESData table, which holds named values per organisation and service, stored as
 * either binary or text. It also adds a unique index over organisation, service and name.
 */
using System;
using System.Data;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(201805270000, FluentMigrator.TransactionBehavior.None)]
    public class CreateEsDataTable : FluentMigrator.ForwardOnlyMigration
    {
        public override void Up()
        {
            var tableName = "ESData";

            // Deleting an Org row cascades to its ESData rows. The DataType integer sits beside
            // two nullable payload columns of maximum length, DataBinary and DataString.
            Create.Table(tableName)
                .WithBaseLoggableEntity()
                .WithColumn("IDC")          .AsInt32().NotNullable().ForeignKey("FK_ESData_Orgs", "Org", "ID").OnDelete(Rule.Cascade)
                .WithColumn("Service")      .AsString(32).NotNullable()
                .WithColumn("Name")         .AsString(200).NotNullable()
                .WithColumn("DataType")     .AsInt32().NotNullable()
                .WithColumn("DataBinary")   .AsBinary(Int32.MaxValue).Nullable()
                .WithColumn("DataString")   .AsString(Int32.MaxValue).Nullable()
                ;

            // Being unique, this index rejects a second row with the same IDC, Service and Name,
            // so each name appears once per service and organisation.
            Create.Index("IX_ESData_ServiceName")
                .OnTable(tableName)
                .OnColumn("IDC").Ascending()
                .OnColumn("Service").Ascending()
                .OnColumn("Name").Ascending()
                .WithOptions().Unique();
        }
    }
    
}
