/*
 * Migration 201711300000 runs the SharpSerializerLZ4 converter inside the migration's connection
 * and transaction. It then empties STTrip, replaces its DT column with non-nullable SD and ED
 * dates, and adds composite indexes on STTrip and STStage. FluentMigrator runs these expressions
 * in the order they are declared.
 */
using System;
using System.Linq;
using System.Text;
using Shared;
using FluentMigrator;
using System.Data;
using static BrariNo.Helpers;
using System.Runtime.CompilerServices;

namespace DBDomain.Migrate
{
    [FluentMigrator.MigrationAttribute(201711300000)]
    public class To_20171130_0000: MigrationAbstract
    {
        public override void Up()
        {
            var converter = Options.ConverterFactory.Get(DBLayer.Interfaces.ConversionType.SharpSerializerLZ4, Options.TemplateDirectory);
            Execute.WithConnection((IDbConnection c, IDbTransaction tr) =>
            {
                converter.Convert(tr, Options.Progress);
            });

            string tableNameOld = "STTrip";

            // Rows go first because the non-nullable SD and ED columns have no default, so adding
            // them to a table that still holds rows would fail.
            Delete.FromTable(tableNameOld).AllRows();

            Delete.Column("DT").FromTable(tableNameOld);
            Alter.Table(tableNameOld)
                .AddColumn("SD").AsDateTime().NotNullable()
                .AddColumn("ED").AsDateTime().NotNullable();
           
            Create.Index("IX_STTrip_SDED")
                .OnTable(tableNameOld)
                .OnColumn("IDCAR").Ascending()
                .OnColumn("SD").Ascending()
                .OnColumn("ED").Ascending();

            Create.Index("IX_STStage")
                .OnTable("STStage")
                .OnColumn("IDTRIP").Ascending()
                .OnColumn("Name").Ascending();

        }

    }
}
