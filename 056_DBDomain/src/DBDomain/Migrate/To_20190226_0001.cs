/*
 * Makes History.IDC nullable so History rows can exist without an IDC.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[FluentMigrator.Migration(201902260001)]
	public class To_20190226_0001 : FluentMigrator.ForwardOnlyMigration {
		public override void Up() {
			Alter.Table("History")
				.AlterColumn("IDC").AsInt32().Nullable();
		}
	}
}
