/*
 * Migration 201712050000 gives new UIDs to Users and Roles rows whose UID equals emptyGuid, using
 * separate SQL for MSSQL and Postgres. It then adds generated UID columns to several tables,
 * renames ReportSchedule's audit columns and adds timestamp columns to other tables. It also drops
 * Org's counter columns.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [FluentMigrator.MigrationAttribute(201712050000)]
    public class To_20171205_0000 : MigrationAbstract
    {
        public override void Up()
        {
            //Решение проблемы совпадения именно старых UID пользователей и созданных новых со значением 00000000-0000-0000-0000-000000000000
            string emptyGuid = "00000000-0000-0000-0000-000000000000";
            // NEWID() is the SQL Server generator. The Postgres lines use uuid_generate_v4(),
            // which needs the uuid-ossp extension, and quote names so Postgres keeps their case.
            IfDatabase(MSSQL).Execute.Sql("update Users set UID = NEWID() where UID='" + emptyGuid + "'");
            IfDatabase(MSSQL).Execute.Sql("update Roles set UID = NEWID() where UID='" + emptyGuid + "'");
            IfDatabase(POSTGRES).Execute.Sql("update \"Users\" set \"UID\" = uuid_generate_v4() where \"UID\" = '" + emptyGuid + "'");
            IfDatabase(POSTGRES).Execute.Sql("update \"Roles\" set \"UID\" = uuid_generate_v4() where \"UID\" = '" + emptyGuid + "'");
            
            // The NewGuid default lets a NOT NULL column be added to tables that already hold
            // rows, because existing rows are filled from the default.
            Alter.Table("UserCars").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);
            Alter.Table("UserGeos").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);
            Alter.Table("Report").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);
            Alter.Table("ReportObject").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);
            Alter.Table("OrgRole").AddColumn("UID").AsGuid().NotNullable().WithDefault(SystemMethods.NewGuid);

            //ReportSchedule
            Rename.Column("DTCreated").OnTable("ReportSchedule").To("_Created");
            Rename.Column("DTUpdated").OnTable("ReportSchedule").To("_Updated");

            // These timestamp columns stay nullable and default to the current UTC time when a
            // value is left out.
            Alter.Table("Report").AddColumn("_Updated").AsDateTime().WithDefaultValue(SystemMethods.CurrentUTCDateTime);
            Alter.Table("Roles").AddColumn("_Updated").AsDateTime().WithDefaultValue(SystemMethods.CurrentUTCDateTime);
            Alter.Table("CarProperty").AddColumn("_Created").AsDateTime().WithDefaultValue(SystemMethods.CurrentUTCDateTime);

            string tableName = "Org";
            Delete.Column("_UserCount").FromTable(tableName);
            Delete.Column("_CarCount").FromTable(tableName);
            Delete.Column("_CarGroupCount").FromTable(tableName);
            Delete.Column("_MRuleCount").FromTable(tableName);
            // _DCount is dropped only on MSSQL, while the other counter columns are dropped on
            // every database.
            IfDatabase(MSSQL).Delete.Column("_DCount").FromTable(tableName);

            Alter.Table("USetting").AddColumn("UID").AsGuid().NotNullable().WithDefaultValue(SystemMethods.NewGuid);

        }
    }
}
