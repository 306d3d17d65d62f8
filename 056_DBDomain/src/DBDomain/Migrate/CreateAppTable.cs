/*
 * Creates the App table with the base loggable columns plus IDC, IDUSER, Template,
 * AuthenticatedOnly and Settings. It then links IDC to Org and IDUSER to Users with foreign keys.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;
	using System.Data;

	[Migration(201810080000)]
	public class CreateAppTable : ForwardOnlyMigration
	{
		public override void Up()
		{
			Create.Table("App").WithBaseLoggableEntity()
											.WithColumn("IDC").AsInt32().NotNullable()
											.WithColumn("IDUSER").AsInt32().Nullable()
											.WithColumn("Template").AsString(36).NotNullable()
											.WithColumn("AuthenticatedOnly").AsBoolean().NotNullable()
											.WithColumn("Settings").AsString(int.MaxValue).NotNullable()
				;

			// Deleting or rekeying an Org row deletes or updates its App rows with it.
			Create.ForeignKey("FK_App_Org").FromTable("App").ForeignColumn("IDC").ToTable("Org").PrimaryColumn("ID")
				.OnDelete(Rule.Cascade)
				.OnUpdate(Rule.Cascade);

			// Deleting a user keeps the App row and sets IDUSER to null, and this works only
			// because that column is nullable.
			Create.ForeignKey("FK_App_User").FromTable("App").ForeignColumn("IDUSER").ToTable("Users").PrimaryColumn("ID")
				.OnDelete(Rule.SetNull)
				.OnUpdate(Rule.Cascade);
		}
	}
}
