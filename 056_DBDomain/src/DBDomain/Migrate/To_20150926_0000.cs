///***************************************************************
/// Генерация файла миграции - 2015_09_26.cs
///***************************************************************
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Version 201509260000 places this migration in FluentMigrator's ascending run order. Each
    /// version number must be unique across the Migrate folder.
    /// </summary>
    [Migration(201509260000, TransactionBehavior.Default)]
    public class To_20150926_0000 : MigrationAbstract
    {
        public override void Up()
        {
            string orgTableName = "Org";
            // Both new Task columns are nullable, so existing rows simply get NULL and no default
            // is needed.
            Alter.Table("Task").AddColumn("Color").AsString(32).Nullable().AddColumn("IconName").AsString(128).Nullable();            
            // A NOT NULL column added to a table that already has rows needs a default to fill
            // them. Here _Created gets the current UTC time at migration time and _DCount gets 0.
            Alter.Table(orgTableName).AddColumn("_Created").AsDateTime().NotNullable().WithDefaultValue(SystemMethods.CurrentUTCDateTime).AddColumn("_DCount").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("MRuleLog").AddColumn("NotifySkype").AsString(200).Nullable();
            // The Flags columns on this and the following seven tables are all NOT NULL with
            // default 0. That lets the ALTER succeed on tables that already hold rows.
            Alter.Table("GeoObject").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("GeoObjectGroup").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("DriverGroup").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("Driver").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("ImplementGroup").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("Implement").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("TaskGroup").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            Alter.Table("Task").AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0);
            // These four Org columns are not added here, so they must already exist; the
            // constraint statement names them directly.
            addDefaultIfNotExists(orgTableName, "_UserCount");
            addDefaultIfNotExists(orgTableName, "_CarCount");
            addDefaultIfNotExists(orgTableName, "_CarGroupCount");
            addDefaultIfNotExists(orgTableName, "_MRuleCount");
        }

        /// <summary>
        /// Runs only when the target is SQL Server, through IfDatabase(MSSQL). It adds a default of
        /// 0 only if the column has no default constraint yet, so running it on a column that
        /// already has one changes nothing.
        /// </summary>
        private void addDefaultIfNotExists(string table, string column)
        {
            // The column id is looked up by name in sys.columns for the table's object id. Names
            // go in through string.Format unquoted, so they must be plain identifiers.
            // Org/_UserCount yields the constraint name DF__Org___UserCount.
            IfDatabase(MSSQL).Execute.Sql(string.Format(@"
if not exists(select *
        from    sys.default_constraints
        where   parent_object_id=object_id('{0}') and parent_column_id=(select top 1 column_id from sys.columns where object_id=object_id('{0}') and name='{1}'))
    alter table {0} add constraint DF__{0}__{1} default 0 for {1}", table, column));
        }
    }
}
