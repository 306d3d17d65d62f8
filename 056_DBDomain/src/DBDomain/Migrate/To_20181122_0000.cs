/*
 * Drops CStat and CLog with all their rows. It then recreates CStat with whole-number Distance and
 * Duration and removes FindHoles on SQL Server.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201811220000, TransactionBehavior.None)]
	public class To_20181122_0000 : MigrationAbstract
	{
		public override void Up()
		{
			Delete.Table("CStat");
			Delete.Table("CLog");

			Create.Table("CStat")
				.WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
				.WithColumn("IDCAR").AsInt32().NotNullable().ForeignKey("FK_CStat_Cars", "Cars", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("IDPARM").AsInt32().NotNullable().ForeignKey("FK_CStat_Parm", "CParm", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("SD").AsDateTime().NotNullable()
				.WithColumn("Distance").AsInt32().NotNullable()
				.WithColumn("Duration").AsInt16().NotNullable()
				;

			// The index is unique, so a car holds at most one row per parameter and start time,
			// and a duplicate insert fails.
			Create.Index("IX_CStat_CarParmSD").OnTable("CStat").OnColumn("IDCAR").Ascending().OnColumn("IDPARM").Ascending().OnColumn("SD").Ascending().WithOptions().Unique();

			// This drop is guarded like the creation of FindHoles, which ran only on SQL Server.
			IfDatabase(MSSQL).Execute.Sql("drop function [dbo].[FindHoles]");
		}
	}
}
