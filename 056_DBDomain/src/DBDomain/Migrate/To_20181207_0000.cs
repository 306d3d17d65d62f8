/*
 * Creates the ESGeo table and its child table ESGeoMeta. The Coordinates column differs by
 * database: SQL Server gets a geography column with a grid spatial index, and PostgreSQL gets a
 * binary column with no spatial index. Each ESGeoMeta row belongs to one ESGeo row and is deleted
 * with it through the cascading foreign key.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[Migration(201812070000)]
	public class To_20181207_0000 : MigrationAbstract {
		public override void Up() {
			IfDatabase(MSSQL)
				.Create.Table("ESGeo")
				.WithBaseEntity()
				.WithColumn("Service").AsString(32).NotNullable()
				.WithColumn("Name").AsString(128).NotNullable()
				.WithColumn("Coordinates").AsCustom("geography").NotNullable()
				.WithColumn("_Updated").AsDateTime().NotNullable();

			IfDatabase(POSTGRES)
				.Create.Table("ESGeo")
				.WithBaseEntity()
				.WithColumn("Service").AsString(32).NotNullable()
				.WithColumn("Name").AsString(128).NotNullable()
				.WithColumn("Coordinates").AsBinary(int.MaxValue).NotNullable()
				.WithColumn("_Updated").AsDateTime().NotNullable();

			Create.Index("IX_ESGeo")
				.OnTable("ESGeo")
				.OnColumn("Service").Ascending();

			// This raw SQL must run after Create.Table because it names [dbo].[ESGeo] directly.
			IfDatabase(MSSQL)
				.Execute.Sql("create spatial index IX_Coordinates on [dbo].[ESGeo] (Coordinates) using GEOGRAPHY_GRID with (GRIDS =(LEVEL_1 = MEDIUM,LEVEL_2 = MEDIUM,LEVEL_3 = MEDIUM,LEVEL_4 = MEDIUM), CELLS_PER_OBJECT = 16)");

			Create.Table("ESGeoMeta")
				.WithBaseEntity()
				.WithColumn("IDESG").AsInt32().NotNullable().ForeignKey("FK_ESGeoMeta_ESGeo", "ESGeo", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("Name").AsString(64).NotNullable()
				.WithColumn("Value").AsString(256).NotNullable();

			// The unique pair lets one ESGeo row hold at most one value per Name.
			Create.Index("IX_ESGeoMeta")
				.OnTable("ESGeoMeta")
				.OnColumn("IDESG").Ascending()
				.OnColumn("Name").Ascending()
				.WithOptions().Unique();
		}
	}
}
