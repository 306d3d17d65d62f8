/*
 * Sets AuthType to 99 for users flagged IsAGUser, then removes that flag column.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(201811070000, TransactionBehavior.None)]
	public class To_20181107_0000 : MigrationAbstract
	{
		public override void Up()
		{
			IfDatabase(MSSQL).Execute.Sql($@"update Users set AuthType={99} where IsAGUser=1");
			IfDatabase(POSTGRES).Execute.Sql($@"update ""Users"" set ""AuthType""={99} where ""IsAGUser""");

			// The column is dropped last because both updates above read it.
			Delete.Column("IsAGUser").FromTable("Users");
		}
	}
}
