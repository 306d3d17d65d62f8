/*
 * Recreates TControl, which migration 202006200000 dropped, as a table of per-car records. Each
 * row holds the car, a timestamp, a parameter name, a numeric(18,2) value, a type code and an
 * optional comment. Rows cascade away with their car, and an index on car then time serves lookups
 * by car and date.
 */
using FluentMigrator;

using System;

namespace DBDomain.Migrate
{
    [Migration(202007070000L)]
    public class To_20200707_0000 : MigrationAbstract
    {
        public override void Up()
        {
            this.Create.Table("TControl")
                .WithBaseLoggableEntity()
                .WithColumn("IDCAR").AsInt32().NotNullable()
                    .ForeignKey("FK_TControl_Cars", "Cars", "ID").OnDelete(System.Data.Rule.Cascade)
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Parameter").AsString(64).NotNullable()
                .WithColumn("Value").AsCustom("numeric(18,2)").NotNullable()
                .WithColumn("IDT").AsInt32().NotNullable()
                .WithColumn("Comment").AsString(Int32.MaxValue).Nullable();

            this.Create.Index("IX_TControl").OnTable("TControl")
                .OnColumn("IDCAR").Ascending()
                .OnColumn("DT").Ascending();

        }
    }
}
