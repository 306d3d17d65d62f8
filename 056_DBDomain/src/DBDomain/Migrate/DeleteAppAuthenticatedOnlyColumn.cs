/*
 * Drops the AuthenticatedOnly column that CreateAppTable added to App.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201810090002)]
	public class DeleteAppAuthenticatedOnlyColumn : ForwardOnlyMigration
	{
		public override void Up()
		{
			Delete.Column("AuthenticatedOnly").FromTable("App");
		}
	}
}
