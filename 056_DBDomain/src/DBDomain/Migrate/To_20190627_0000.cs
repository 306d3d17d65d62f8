/*
 * Redefines Org.ContactName as a nullable string of at most 120 characters.
 */
using System;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906270000 )]
	public class To_20190627_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("Org")
				.AlterColumn("ContactName").AsString(120).Nullable();
		}
	}
}
