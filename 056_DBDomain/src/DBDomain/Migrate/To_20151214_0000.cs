///***************************************************************
/// Генерация файла миграции - 2015_12_14.cs
///***************************************************************
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201512140000, TransactionBehavior.Default)]
    public class To_20151214_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // The BOOL_FALSE default fills existing ReportSchedule rows, which the NOT NULL
            // constraint requires when they already hold data.
            Alter.Table("ReportSchedule").AddColumn("SplitToTrips").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE);
        }
    }
}
