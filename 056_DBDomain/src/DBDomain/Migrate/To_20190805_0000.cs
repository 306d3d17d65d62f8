/*
 * Adds a non-null Icon column of up to 24 characters to Source, defaulting to an empty string.
 */
using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201908050000 )]
	public class To_20190805_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Alter.Table("Source")
				.AddColumn("Icon").AsString(24).NotNullable().WithDefaultValue("");
		}
	}
}
