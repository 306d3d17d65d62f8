///***************************************************************
/// Генерация файла миграции - 2015_10_19.cs
///***************************************************************
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201510190000, TransactionBehavior.Default)]
    public class To_20151019_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // The seven _OLDID columns are nullable integers, so existing rows and newly inserted
            // rows can leave them empty.
            Alter.Table("Driver").AddColumn("_OLDID").AsInt32().Nullable();
            Alter.Table("DriverGroup").AddColumn("_OLDID").AsInt32().Nullable();
            Alter.Table("Implement").AddColumn("_OLDID").AsInt32().Nullable();
            Alter.Table("ImplementGroup").AddColumn("_OLDID").AsInt32().Nullable();
            Alter.Table("Task").AddColumn("_OLDID").AsInt32().Nullable();
            Alter.Table("TaskGroup").AddColumn("_OLDID").AsInt32().Nullable();
            Alter.Table("CarProperty").AddColumn("_OLDID").AsInt32().Nullable();
            // GeoObjectGroup.Color is nullable with length 32, matching the Task.Color column
            // added by migration 201509260000.
            Alter.Table("GeoObjectGroup").AddColumn("Color").AsString(32).Nullable();
        }
    }
}
