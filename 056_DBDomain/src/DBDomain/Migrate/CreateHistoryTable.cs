/*
 * Recreates the History table with the base entity columns. DeleteHistoryTable drops the old table
 * first, since its version number is lower.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809190000)]
	public class CreateHistoryTable : ForwardOnlyMigration
	{
		public override void Up()
		{
			// DT, IP, Event, UAType and UAValue are required. IDOBJ, Name, IDUSER, Login, Data and
			// Reason may be null.
			Create.Table("History").WithBaseEntity()
					.WithColumn("IDC").AsInt32().NotNullable()
					.WithColumn("DT").AsDateTime().NotNullable()
					.WithColumn("IP").AsString(40).NotNullable()

					.WithColumn("Event").AsInt32().NotNullable()
					.WithColumn("IDOBJ").AsInt32().Nullable()
					.WithColumn("Name").AsString(256).Nullable()

					.WithColumn("IDUSER").AsInt32().Nullable()
					.WithColumn("Login").AsString(64).Nullable()

					.WithColumn("Data").AsString(int.MaxValue).Nullable()
					.WithColumn("Reason").AsString(int.MaxValue).Nullable()

					.WithColumn("UAType").AsInt32().NotNullable()
					.WithColumn("UAValue").AsString(128).NotNullable()
			;
		}
	}
}
