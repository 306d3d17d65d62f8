/*
 * Forward-only migration that first rewrites each organization's status-column settings from its
 * org-bound user setting, then reshapes Org and Source, replaces the Daily* statistics tables with
 * STTrip and STStage, and removes org-less user settings of one type. FluentMigrator runs the
 * queued expressions in declared order, so convert sees the pre-migration schema.
 */
using System;
using System.Data;
using System.Linq;

using Dapper;
using FluentMigrator;
using DBLayer;

namespace DBDomain.Migrate
{
    [Migration(201710050000)]
    public class To_20171005_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // Runs before the Org columns change, so the select * in convert maps rows against the
            // old layout.
            Execute.WithConnection(convert);
            Alter.Table("Org").AddColumn("CacheSettings").AsString(int.MaxValue).Nullable();
            Delete.Column("ConfigCache").FromTable("Org");
            Alter.Table("Source").AddColumn("Data").AsString(int.MaxValue).Nullable().AddColumn("ZoomFrom").AsInt32().NotNullable().WithDefaultValue(0);

            Delete.Table("DailyStagePropNumber");
            Delete.Table("DailyStagePropString");
            Delete.Table("DailyStagePropDate");
            Delete.Table("DailyStatTripParm");
            Delete.Table("DailyStatStage");
            Delete.Table("DailyStatTrip");

            // Deleting a car cascades to its trips, and through STStage's cascade on to their
            // stages.
            Create.Table("STTrip").WithBaseEntity()
                   .WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_STTrip_Cars", "Cars", "ID").OnDelete( System.Data.Rule.Cascade)
                   .WithColumn("DT").AsDateTime().NotNullable()
                   .WithColumn("Duration").AsInt32().NotNullable()
                   .WithColumn("Distance").AsCustom("numeric(18,2)").NotNullable()
                   .WithColumn("Data").AsBinary(Int32.MaxValue).NotNullable()
                   .WithColumn("Updated").AsDateTime().NotNullable();

            // Created after STTrip because its foreign key references that table.
            Create.Table("STStage").WithBaseEntity()
                .WithColumn("IDTRIP").AsInt32().NotNullable().ForeignKey("FK_STStage_STTrip", "STTrip", "ID").OnDelete(System.Data.Rule.Cascade)
                .WithColumn("Name").AsString(64).NotNullable()
                .WithColumn("Alias").AsString(64).NotNullable()
                .WithColumn("Data").AsBinary(Int32.MaxValue).NotNullable();
          
            Execute.WithConnection((IDbConnection db, IDbTransaction tr) =>
            {
                // Only rows without an organization are removed; org-bound rows with the same IDT
                // stay.
                db.Execute("delete from \"USetting\" where \"IDT\"=@ID and \"IDORG\" is NULL", new { ID = 5 }, tr);
            });
        }

        /// <summary>
        /// ToDictionary throws if two org-bound rows with IDT 41 share an IDORG, which aborts the
        /// migration.
        /// </summary>
        void convert(IDbConnection c, IDbTransaction tr)
        {
            var orgs = c.Query<DBOrg>("select * from \"Org\"", transaction: tr).ToArray();
            var usets = c.Query<DBUSetting>("select * from \"USetting\" where \"IDT\"=@IDT and \"IDORG\" is NOT NULL",
                                            new { IDT = 41 }, tr).ToArray().ToDictionary(p => p.IDORG.Value);

            foreach (var o in orgs)
            {
                var cr = o.StatusColumns.OrDefault();
                DBUSetting us;
                // A matching setting supplies the JSON array, with a null Value read as an empty
                // array; otherwise PropColumnItem.Default for "Vehicle Number" is used.
                cr.CarProps = usets.TryGetValue(o.ID, out us) ? (us.Value ?? "[]").FromJson<PropColumnItem[]>() : PropColumnItem.Default("Vehicle Number");
                c.Execute("update \"Org\" set \"StatusColumns\" = @Value where \"ID\"=@ID", new { o.ID, Value = cr.ToJson() }, transaction: tr);
            }
        }
    }
}
