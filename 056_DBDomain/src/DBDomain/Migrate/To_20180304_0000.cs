/*
 * Extends OrgGroup with a nullable link to another group plus per-group settings, then gives Org
 * three boolean columns; every non-nullable column carries a default so rows already present
 * receive a value when the column is added.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(201803040000, TransactionBehavior.Default, null)]
    public class To_20180304_0000 : MigrationAbstract
    {
        public override void Up()
        {
            // IDG points at another OrgGroup row through FK_OrgGroup_OrgGroup; being nullable, a
            // group may have no such link.
            base.Alter.Table("OrgGroup")
                .AddColumn("IDG").AsInt32().Nullable().ForeignKey("FK_OrgGroup_OrgGroup", "OrgGroup", "ID")
                .AddColumn("MaxDaysView").AsInt32().NotNullable().WithDefaultValue(0) //журналы
                .AddColumn("MaxDaysReport").AsInt32().NotNullable().WithDefaultValue(0) //отчеты
                .AddColumn("VisibileMaps").AsString(3072).Nullable()
                .AddColumn("RedirectHost").AsString(200).Nullable()

                .AddColumn("EnabledChannels").AsInt32().NotNullable().WithDefaultValue(134217727) //ENABLE CHANNELS
                .AddColumn("CacheSettings").AsString(int.MaxValue).Nullable() //Настройки кеширования

                .AddColumn("Flags").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("RefreshTime").AsInt32().NotNullable().WithDefaultValue(60) //авто обновление интерфейса
                ;

            // These three Org flags are removed again by migration 201803060000, which runs after
            // this one because versions apply in ascending order.
            base.Alter.Table("Org")
                .AddColumn("RestrictionsFromGroup").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("CacheFromGroup").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                .AddColumn("OtherFromGroup").AsBoolean().NotNullable().WithDefaultValue(BOOL_FALSE)
                ;
        }
    }
}
