/*
 * Links VirtualTreeCar rows to a user and OrgRole rows to a VirtualTreeCar, and both links are
 * optional.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201811300000, TransactionBehavior.None)]
	public class To_20181130_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			// SetNull means deleting a user or tree entry clears the link instead of deleting the
			// row, which needs the columns to be nullable.
			Alter.Table("VirtualTreeCar").AddColumn("IDUSER").AsInt32().Nullable().ForeignKey("FK_VirtualTreeCar_Users", "Users", "ID").OnDelete(System.Data.Rule.SetNull);
			Alter.Table("OrgRole").AddColumn("IDVTC").AsInt32().Nullable().ForeignKey("FK_OrgRole_VirtualTreeCar", "VirtualTreeCar", "ID").OnDelete(System.Data.Rule.SetNull);
        }
	}
}
