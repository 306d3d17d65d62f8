/*
 * Forward-only migration that strips columns from Cars and GeoObject and drops the Task and
 * TaskGroup tables. It adds a Type column defaulting to 1 and a 128-character nullable IconName to
 * Cars, GeoObject and Driver, and gives ReportSchedule a Lang column defaulting to "ru".
 */
using System;
using System.Linq;

using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201711140000)]
    public class To_20171114_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Delete.Column("Comment").FromTable("Cars");
            Delete.Column("Description").FromTable("Cars");
            Delete.Column("SIM").FromTable("Cars");
            
            Delete.Column("IsDuplicatePhones").FromTable("Cars");
            Delete.Column("DuplicatePhones").FromTable("Cars");
            Delete.Column("IsDuplicateMails").FromTable("Cars");
            Delete.Column("DuplicateMails").FromTable("Cars");

            // The index is dropped before the State column it covers, since the column drop would
            // otherwise be blocked by it.
            Delete.Index("IX_Car_State").OnTable("Cars");
            Delete.Column("Model").FromTable("Cars");
            Delete.Column("State").FromTable("Cars");
            Delete.Column("Contact").FromTable("Cars");
            Delete.Column("PathColor").FromTable("Cars");
            Delete.Column("PathWidth").FromTable("Cars");
            Delete.Column("PathOpacity").FromTable("Cars");

            // Color is limited to eight characters and may now be null.
            Alter.Column("Color").OnTable("Cars").AsString(8).Nullable();


            Delete.Column("ShowAlways").FromTable("GeoObject");
            Delete.Column("PolyCenterLat").FromTable("GeoObject");
            Delete.Column("PolyCenterLng").FromTable("GeoObject");
            Delete.Column("PolyRadius").FromTable("GeoObject");

            Delete.Column("VZFrom").FromTable("GeoObject");
            Delete.Column("VZTo").FromTable("GeoObject");

            Delete.Table("Task");
            Delete.Table("TaskGroup");

            // The default of 1 fills existing rows, which lets a NotNullable column be added to a
            // populated table.
            Alter.Table("Cars").AddColumn("Type").AsInt32().NotNullable().WithDefaultValue(1);
            Alter.Table("Cars").AlterColumn("IconName").AsString(128).Nullable();

            Alter.Table("GeoObject").AddColumn("Type").AsInt32().NotNullable().WithDefaultValue(1);
            Alter.Table("GeoObject").AlterColumn("IconName").AsString(128).Nullable();

            // Same order as for Cars: index first, then the State column.
            Delete.Index("IX_GeoObject_State").OnTable("GeoObject");
            Delete.Column("State").FromTable("GeoObject");

            Alter.Table("Driver").AddColumn("Type").AsInt32().NotNullable().WithDefaultValue(1);
            Alter.Table("Driver").AlterColumn("IconName").AsString(128).Nullable();

            // Lang holds up to eight characters and takes "ru" when an insert omits it.
            Alter.Table("ReportSchedule").AddColumn("Lang").AsString(8).WithDefaultValue("ru");

        }
    }
}
