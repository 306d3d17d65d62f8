/*
 * Adds a non-null _Updated timestamp to Note and creates MapNote, which stores a point (Lat, Lng)
 * with an optional SD to ED range for one Org and one User.
 */
using FluentMigrator;

namespace DBDomain.Migrate {
	[Migration(201812100000)]
	public class To_20181210_0000 : ForwardOnlyMigration {
		public override void Up() {
			// The default gives existing Note rows a value for the new non-null column.
			Alter.Table("Note").AddColumn("_Updated").AsDateTime().NotNullable().WithDefault(SystemMethods.CurrentUTCDateTime);

			Create.Table("MapNote")
				.WithBaseLoggableEntity()
				.WithColumn("SD").AsDateTime().Nullable()
				.WithColumn("ED").AsDateTime().Nullable()
				.WithColumn("Lat").AsCustom("numeric(18,6)").NotNullable()
				.WithColumn("Lng").AsCustom("numeric(18,6)").NotNullable()
				.WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_MapNote_Org", "Org", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FK_MapNote_Users", "Users", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("IsPublic").AsBoolean().NotNullable()
				.WithColumn("Image").AsString(64).NotNullable()
				.WithColumn("Comment").AsString(int.MaxValue).Nullable();

			Create.Index("IX_MapNote").OnTable("MapNote")
				.OnColumn("IDC").Ascending()
				.OnColumn("IDUSER").Ascending();
		}
	}
}
