/*
 * Adds an optional CarStateColors text column to both Org and OrgGroup. Existing rows are left
 * null.
 */
using System;
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202004270001)]
	public class To_20200427_0001 : MigrationAbstract
	{

		public override void Up()
		{
			Alter.Table("Org").AddColumn("CarStateColors").AsString().Nullable();
			Alter.Table("OrgGroup").AddColumn("CarStateColors").AsString().Nullable();
		}
	}
}
