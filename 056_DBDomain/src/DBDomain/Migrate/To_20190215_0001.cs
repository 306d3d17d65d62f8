/*
 * Empties ESGeo, adds a nullable Props text column to it and drops the ESGeoMeta table.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[FluentMigrator.Migration(201902150001)]
	public class To_20190215_0001 : FluentMigrator.ForwardOnlyMigration {
		public override void Up() {
			Delete.FromTable("ESGeo").AllRows();

			Alter.Table("ESGeo")
				.AddColumn("Props").AsString(int.MaxValue).Nullable();

			Delete.Table("ESGeoMeta");
		}
	}
}
