using FluentMigrator;

namespace DBDomain.Migrate {
	[Migration(201902050001)]
	public class To_20190205_0001 : MigrationAbstract {
		public override void Up() {
			// Indexes are dropped before the column they cover; the spatial index exists only on
			// SQL Server.
			IfDatabase(MSSQL).Delete.Index("IX_Coordinates").OnTable("ESGeo");
			Delete.Index("IX_ESGeo").OnTable("ESGeo");

			Delete.Column("Coordinates").FromTable("ESGeo");

			// Not-null columns added without a default; cached rows have lost their coordinates, so they are cleared first.
			Delete.FromTable("ESGeo").AllRows();
			Alter.Table("ESGeo")
				.AddColumn("Lat").AsCustom("numeric(18,7)").NotNullable()
				.AddColumn("Lng").AsCustom("numeric(18,7)").NotNullable();

			Create.Index("IX_ESGeo").OnTable("ESGeo")
				.OnColumn("Service").Ascending()
				.OnColumn("Lat").Ascending()
				.OnColumn("Lng").Ascending();
		}
	}
}
