/*
 * Changes CarProperty.ValueInt to a decimal type and creates an OrgGroup table that Org rows may
 * reference through IDG. It also adds three columns to Users, each with a default. The steps run
 * in order within a single Up.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201509180000)]
    public class OrgGroupMigration : MigrationAbstract
    {
        public override void Up()
        {
            // AsCustom passes the SQL type through as written: up to 14 digits before the point
            // and 4 after.
            Alter
                .Table("CarProperty")
                .AlterColumn("ValueInt").AsCustom("numeric(18,4)").Nullable();

            String tn = "OrgGroup";
            // This table is created before the Org change below because that change adds a foreign
            // key to it.
            Create
                .Table(tn)
                .WithColumn("ID")
                .AsInt32()
                    .NotNullable()
                    .Identity()
                    .PrimaryKey()
                .WithColumn("Name")
                .AsString(200)
                    .NotNullable()
                ;
            // The column is nullable, so existing Org rows need no group.
            Alter
                .Table("Org")
                .AddColumn("IDG")
                .AsInt32()
                    .Nullable()
                    .ForeignKey("FK_Org_OrgGroup", tn, "ID")
                ;

            // Each added column is NotNullable with a default, so rows already in the table are
            // filled in: PassChanged gets the current UTC time and PassLifeDays gets 0.
            Alter
                .Table("Users")
                .AddColumn("PassChanged")
                .AsDateTime()
                    .NotNullable()
                    .WithDefaultValue(SystemMethods.CurrentUTCDateTime)
                .AddColumn("PassLifeDays")
                .AsInt32()
                    .NotNullable()
                    .WithDefaultValue(0)
                .AddColumn("IsAGUser")
                .AsBoolean()
                    .NotNullable()
                    .WithDefaultValue(BOOL_FALSE)
                ;
        }
    }
}
