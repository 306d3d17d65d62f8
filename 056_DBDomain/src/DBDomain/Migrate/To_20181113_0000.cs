/*
 * Replaces the SyncLog-to-Org foreign key with one of the same name and cascade rule, declared
 * apart from the column.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201811130000, TransactionBehavior.None)]
	public class To_20181113_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			// This drop must come before the create, because both use one constraint name.
			Delete.ForeignKey("FK_SyncLog_Org").OnTable("SyncLog");
			Create.ForeignKey("FK_SyncLog_Org").FromTable("SyncLog").ForeignColumn("IDC").ToTable("Org").PrimaryColumn("ID").OnDelete(System.Data.Rule.Cascade);
        }
	}
}
