/*
 * Adds a non-null integer DataLength column, defaulting to 0, to the four cache tables. On SQL
 * Server or PostgreSQL it then creates three lookup indexes and backfills DataLength with the byte
 * size of each row's Data. The column additions are plain FluentMigrator expressions for every
 * engine, while the index and update SQL is written once per engine through IfDatabase. The
 * updates write to the new columns, so they must stay after the Alter.Table calls.
 */
using System;
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201905030000 )]
	public class To_20190503_0000 : MigrationAbstract
	{
		public override void Up()
		{
			Alter.Table("CacheStageItem")
				.AddColumn( "DataLength" ).AsInt32().NotNullable().WithDefaultValue( 0 );
			Alter.Table("CacheTrip")
				.AddColumn("DataLength").AsInt32().NotNullable().WithDefaultValue(0);
			Alter.Table("CacheStage")
				.AddColumn("DataLength").AsInt32().NotNullable().WithDefaultValue(0);
			Alter.Table("CacheTab")
				.AddColumn("DataLength").AsInt32().NotNullable().WithDefaultValue(0);

			// Each index is created only when sys.indexes holds no index of that name, and the
			// updates use datalength, which counts bytes.
			IfDatabase( MSSQL )
				.Execute.Sql(
					"if not exists(select 1 from sys.indexes where name='IX_CacheStageItem_SD') create index IX_CacheStageItem_SD on CacheStageItem(IDSTAGE, SD)" + Environment.NewLine +
					"if not exists(select 1 from sys.indexes where name='IX_CacheStage_IDTRIP') create index IX_CacheStage_IDTRIP on CacheStage(IDTRIP)" + Environment.NewLine +
					"if not exists(select 1 from sys.indexes where name='IX_CacheTrip_IDCAR') create index IX_CacheTrip_IDCAR on CacheTrip(IDCAR, SD)" + Environment.NewLine +
					"update CacheStageItem set DataLength = datalength(Data)" + Environment.NewLine +
					"update CacheStage set DataLength = datalength(Data)" + Environment.NewLine +
					"update CacheTrip set DataLength = datalength(Data)" + Environment.NewLine +
					"update CacheTab set DataLength = datalength(Data)");
			// Quoted identifiers keep PostgreSQL from folding the mixed-case names to lower case;
			// octet_length gives the same byte count as datalength.
			IfDatabase( POSTGRES )
				.Execute.Sql(
					"create index if not exists \"IX_CacheStageItem_SD\" on \"CacheStageItem\"(\"IDSTAGE\", \"SD\");" + Environment.NewLine +
					"create index if not exists \"IX_CacheStage_IDTRIP\" on \"CacheStage\"(\"IDTRIP\");" + Environment.NewLine +
					"create index if not exists \"IX_CacheTrip_IDCAR\" on \"CacheTrip\"(\"IDCAR\", \"SD\");" + Environment.NewLine +
					"update \"CacheStageItem\" set \"DataLength\" = octet_length(\"Data\");" + Environment.NewLine +
					"update \"CacheStage\" set \"DataLength\" = octet_length(\"Data\");" + Environment.NewLine +
					"update \"CacheTrip\" set \"DataLength\" = octet_length(\"Data\");" + Environment.NewLine +
					"update \"CacheTab\" set \"DataLength\" = octet_length(\"Data\");");
		}
	}
}
