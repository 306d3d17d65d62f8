using System;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

namespace DBDomain.Migrate
{
	[Migration( 201906140001 )]
	public class To_20190614_0001 : ForwardOnlyMigration
	{
		/// <summary>
		/// Makes IDUSER nullable and keeps the default of 0 for new rows.
		/// </summary>
		public override void Up()
		{
			// While MapNote.IDUSER column WithDefaultValue(0), column has not null type which not meet logic behind it (0 means other user)
			Alter.Table("MapNote").AlterColumn("IDUSER").AsInt32().Nullable().WithDefaultValue(0);
		}
	}
}
