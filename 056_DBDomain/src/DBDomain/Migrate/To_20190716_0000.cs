/*
 * Drops DataLength from CacheStageItem and CacheStage, adds a non-null DataLengthStages counter to
 * CacheTrip, and indexes CacheTab by IDCAR and DT.
 */
using System;
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration(201907160000)]
	public class To_20190716_0000 : MigrationAbstract
	{
		public override void Up()
		{
			// drop deprecated columns
			Delete.Column("DataLength").FromTable("CacheStageItem");
			Delete.Column("DataLength").FromTable("CacheStage");

			// add new column parameter
			Alter.Table("CacheTrip")
				.AddColumn("DataLengthStages").AsInt32().NotNullable().WithDefaultValue(0);

			// Only the SQL Server index carries DataLength as an included column; the PostgreSQL
			// index below covers just IDCAR and DT.
			IfDatabase(MSSQL)
				.Execute.Sql("create nonclustered index IX_CacheTab_IDCAR_DT on dbo.CacheTab (IDCAR, DT) include (DataLength)");
			IfDatabase(POSTGRES)
				.Create.Index("IX_CacheTab_IDCAR_DT").OnTable("CacheTab").OnColumn("IDCAR").Ascending().OnColumn("DT").Ascending();
		}
	}
}
