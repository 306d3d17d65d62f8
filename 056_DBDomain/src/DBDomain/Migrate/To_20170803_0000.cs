/*
 * Schema migration that resizes and retypes existing columns, creates the TControlRequest and
 * ActiveDevice tables with their indexes, adds rule and log columns, and finally drops three
 * columns from Cars. Each table is created before its index.
 */
using System;
using System.Data;
using System.Linq;
using FluentMigrator;
using static DBDomain.Migrate.MigrateExtensions;

namespace DBDomain.Migrate
{
    [Migration(201708030000, TransactionBehavior.Default)]
    public class To_20170803_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Alter.Table("Org")
                .AlterColumn("VisibileMaps").AsString(1024 * 3).Nullable()
                .AlterColumn("ShowProperties").AsString(512).Nullable();

            Alter.Table("SysParam")
                .AlterColumn("Value").AsString(3072).NotNullable();
            // AsCustom passes numeric(18,3) through as the raw SQL type, which gives three decimal
            // places.
            Alter.Table("TControl")
                .AlterColumn("Value").AsCustom("numeric(18,3)").NotNullable();

            // Because of the cascade rule, deleting a Cars row also removes its TControlRequest
            // rows.
            Create.Table("TControlRequest").WithBaseEntity()
                .WithColumn("IDCAR").AsInt32().NotNullable()
                    .ForeignKey("FK_TControlRequest_Cars", "Cars", "ID")
                    .OnDelete(Rule.Cascade)
                .WithColumn("DT").AsCustom("date").NotNullable()
                .WithColumn("_Created").AsDateTime().NotNullable();

            Create.Index("IX_TControlRequest_IDCAR")
                .OnTable("TControlRequest").OnColumn("IDCAR");

            // Both columns are non-null, so the defaults fill the rows already in MRule.
            Alter.Table("MRule")
                .AddColumn("ActionPlaySoundValue").AsString(128).NotNullable().WithDefaultValue("")
                .AddColumn("ActionPlaySound").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);


            Create.Table("ActiveDevice").WithBaseEntity()
                .WithColumn("DT").AsDateTime().NotNullable()
                .WithColumn("Data").AsString(Int32.MaxValue).NotNullable();

            Create.Index("IX_ActiveDevice").OnTable("ActiveDevice")
                .OnColumn("DT").Ascending();



            Alter.Table("MRuleLog")
                .AddColumn("RawFileInfo").AsString(Int32.MaxValue).Nullable();

            // Dropping these columns discards whatever data they held.
            Delete.Column("Backlayer").FromTable("Cars");
            Delete.Column("BacklayerColor").FromTable("Cars");
            Delete.Column("CustomerPass").FromTable("Cars");
        }
    }
}
