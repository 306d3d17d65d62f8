/*
 * Appends right codes to the Data list of the User and Administrator roles, with one statement per
 * database because SQL Server concatenates with + and PostgreSQL with ||.
 */
namespace DBDomain.Migrate {
	[FluentMigrator.Migration(201902280001)]
	public class To_20190228_0001 : MigrationAbstract {
		public override void Up() {
			IfDatabase(MSSQL).Execute.Sql("update Roles set Data = Data + ',701' where Name = 'User'");
			IfDatabase(MSSQL).Execute.Sql("update Roles set Data = Data + ',100005' where Name = 'Administrator'");
			IfDatabase(POSTGRES).Execute.Sql("update \"Roles\" set \"Data\" = \"Data\" || ',701' where \"Name\" = 'User'");
			IfDatabase(POSTGRES).Execute.Sql("update \"Roles\" set \"Data\" = \"Data\" || ',100005' where \"Name\" = 'Administrator'");
		}
	}
}
