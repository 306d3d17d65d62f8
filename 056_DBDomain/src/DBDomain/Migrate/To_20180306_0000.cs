/*
 * Replaces the separate boolean flags on Org and ReportSchedule with one integer Inheritance
 * column per table, set to 0 on existing rows; as a ForwardOnlyMigration it defines no downgrade.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    [Migration(201803060000, TransactionBehavior.Default, null)]
    public class To_20180306_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            String TABLENAME = "Org";
            // The deleted columns come from 201803040000 and 201803030001, whose lower versions
            // make sure they exist when this runs.
            base.Delete.Column("RestrictionsFromGroup").FromTable(TABLENAME);
            base.Delete.Column("CacheFromGroup").FromTable(TABLENAME);
            base.Delete.Column("OtherFromGroup").FromTable(TABLENAME);

            base.Alter.Table(TABLENAME).AddColumn("Inheritance").AsInt32().NotNullable().WithDefaultValue(0);


            TABLENAME = "ReportSchedule";
            base.Delete.Column("PeriodFromGroup").FromTable(TABLENAME);
            base.Delete.Column("WhenFromGroup").FromTable(TABLENAME);
            base.Alter.Table(TABLENAME).AddColumn("Inheritance").AsInt32().NotNullable().WithDefaultValue(0);

        }
    }
}
