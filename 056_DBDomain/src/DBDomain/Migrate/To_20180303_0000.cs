using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    /// <summary>
    /// Version 201803030000 orders this step; FluentMigrator applies migrations by ascending
    /// version, so later steps on these tables must carry higher numbers.
    /// </summary>
    [Migration(201803030000, TransactionBehavior.Default, null)]
    public class To_20180303_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // Every NOT NULL column has a default so existing schedule groups get values when
            // added; SD takes the current UTC time, so existing rows get the time the migration
            // ran, while TimeFrom, TimeTo and ED stay null.
            base.Alter.Table("ReportScheduleGroup")
                .AddColumn("DataPeriod").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("DataPeriodFrom").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("DataPeriodTo").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("TimeFrom").AsInt32().Nullable() //сколько запрашивать данные за каждый закрытый период    
                .AddColumn("TimeTo").AsInt32().Nullable() //сколько запрашивать данные за каждый закрытый период    
                .AddColumn("SD").AsDateTime().NotNullable().WithDefaultValue(SystemMethods.CurrentUTCDateTime) //дата начала отчета
                .AddColumn("ED").AsDateTime().Nullable() //конец дата отчета
                .AddColumn("SType").AsInt32().NotNullable().WithDefaultValue(0) //Тип создания            
                .AddColumn("SValue").AsInt32().NotNullable().WithDefaultValue(1) //Значение типа создания            
                .AddColumn("SDays").AsInt32().NotNullable().WithDefaultValue(0) //Дни недели в которые генерим отчет            
                .AddColumn("PeriodEnabled").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)  //Запрос "За период закрытых суток" активен            
                .AddColumn("WhenEnabled").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)  //Запрос "На конец отчетного периода"  активен 
            ;
        }
    }
}
