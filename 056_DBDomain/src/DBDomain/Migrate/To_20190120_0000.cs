/*
 * Makes SysParam.LastUpdated non-null, so every existing row must already hold a value.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[Migration(201901200000)]
	public class To_20190120_0000 : ForwardOnlyMigration {
		public override void Up() {
			Alter.Column("LastUpdated").OnTable("SysParam").AsDateTime().NotNullable();
		}
	}
}
