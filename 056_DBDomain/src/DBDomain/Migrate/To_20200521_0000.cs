/*
 * Adds two optional text columns, ValidatorSpeed and ValidatorParam, to MRule in one alteration,
 * and existing rows get null.
 */
using System;
using Dapper;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202005210000)]
	public class To_20200521_0000 : ForwardOnlyMigration
	{

		public override void Up()
		{
			Alter.Table("MRule").AddColumn("ValidatorSpeed").AsString().Nullable()
				.AddColumn("ValidatorParam").AsString().Nullable();
		}
	}
}
