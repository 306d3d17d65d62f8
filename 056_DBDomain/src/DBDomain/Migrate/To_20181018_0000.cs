/*
 * Forward-only migration that drops the STStage and STTrip tables. It creates CParm, a list of
 * named parameters, and CStat, which holds per-car statistic rows tied to a car and a parameter
 * with a start time, distance and duration. TransactionBehavior.None runs the steps without a
 * wrapping transaction, so a failure midway leaves the earlier drops applied.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201810180000, TransactionBehavior.None)]
	public class To_20181018_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Delete.Table("STStage");
			Delete.Table("STTrip");

			Create.Table("CParm").WithBaseEntity()
				.WithColumn("Name").AsString(64).NotNullable()
				;

			// Deleting a car or a parameter cascades to its CStat rows, and Distance and Duration
			// keep two decimal places.
			Create.Table("CStat")
				.WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
				.WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_CStat_Cars", "Cars", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("IDPARM").AsInt32().NotNullable().ForeignKey("FK_CStat_MParm", "CParm", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("SD").AsDateTime().NotNullable()
				.WithColumn("Distance").AsCustom("numeric(18,2)").NotNullable()
				.WithColumn("Duration").AsCustom("numeric(18,2)").NotNullable()
				;

			// This index and the next one serve lookups by car and parameter, and by parameter
			// over ranges of start time.
			Create.Index("IX_CStat_CarParm").OnTable("CStat").OnColumn("IDCAR").Ascending().OnColumn("IDPARM").Ascending();
			Create.Index("IX_CStat_ParmSD").OnTable("CStat").OnColumn("IDPARM").Ascending().OnColumn("SD").Ascending();
		}
	}
}
