/*
 * Adds an optional Name column of up to 128 characters to MRule; existing rules get null.
 */
using System;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906240000 )]
	public class To_20190624_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("MRule")
				.AddColumn("Name").AsString(128).Nullable();
		}
	}
}
