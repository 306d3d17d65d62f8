/*
 * Drops the IconName and Color columns from Cars, Driver and Implement. As a forward-only
 * migration it has no Down step to restore them.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[Migration(201901180000)]
	public class To_20190118_0000 : ForwardOnlyMigration {
		public override void Up() {
			Delete.Column("IconName").FromTable("Cars");
			Delete.Column("Color").FromTable("Cars");

			Delete.Column("IconName").FromTable("Driver");
			Delete.Column("Color").FromTable("Driver");

			Delete.Column("IconName").FromTable("Implement");
			Delete.Column("Color").FromTable("Implement");
		}
	}
}
