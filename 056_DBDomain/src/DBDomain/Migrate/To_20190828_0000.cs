/*
 * Adds a nullable Address column of up to 200 characters to both Note and MapNote, with an
 * empty-string default.
 */
using System;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201908280000 )]
	public class To_20190828_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("Note")
				.AddColumn("Address").AsString(200).Nullable().WithDefaultValue("");
			Alter.Table("MapNote")
				.AddColumn("Address").AsString(200).Nullable().WithDefaultValue("");
		}
	}
}
