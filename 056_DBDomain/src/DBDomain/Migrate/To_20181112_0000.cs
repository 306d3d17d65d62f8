/*
 * Creates SyncLog, with one row per sync attempt of an Org holding its time, success flag, pull
 * flag, host and message. An Org's rows are deleted with it.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201811120000, TransactionBehavior.None)]
	public class To_20181112_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Create.Table("SyncLog").WithBaseEntity()
				.WithColumn("IDC").AsInt32().NotNullable().ForeignKey("FK_SyncLog_Org", "Org", "ID").OnDelete(System.Data.Rule.Cascade)
				.WithColumn("DT").AsDateTime().NotNullable()
				.WithColumn("Result").AsBoolean().NotNullable()
				.WithColumn("Pull").AsBoolean().NotNullable()
				.WithColumn("Host").AsString(128).Nullable()
				.WithColumn("Message").AsString(int.MaxValue).Nullable()
				;

			// IDC ascending then DT descending lets an organisation's newest entries be read
			// first.
			Create.Index("IX_SyncLog_DT").OnTable("SyncLog").OnColumn("IDC").Ascending().OnColumn("DT").Descending();
		}
	}
}
