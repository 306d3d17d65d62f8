/*
 * Links MRule to VirtualTreeCar through a nullable IDVTC column. Deleting the referenced row sets
 * IDVTC to null instead of removing the rule.
 */
using System;
using System.Data;
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202006180000)]
	public class To_20200618_0000 : ForwardOnlyMigration
	{

		public override void Up()
		{
			Alter.Table("MRule").AddColumn("IDVTC").AsInt32().Nullable().ForeignKey("FK_MRule_VirtualTreeCar", "VirtualTreeCar", "ID").OnDelete(System.Data.Rule.SetNull);
		}
	}
}
