/*
 * Adds a nullable SyncSettings string column to OrgGroup, with int.MaxValue as its declared
 * length.
 */
namespace DBDomain.Migrate
{
	using FluentMigrator;

	[Migration(201809170001)]
	public class AddOrgGroupSyncSettingsColumn : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("OrgGroup").AddColumn("SyncSettings").AsString(int.MaxValue).Nullable();
		}
	}
}
