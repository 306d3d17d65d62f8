/*
 * Grants OtherSettingsViewModules to stored roles that lack GlobalOrgCreate. Each changed role's
 * Data is written back within the migration transaction.
 */
using System.Data;
using System.Linq;
using Dapper;
using DBLayer;
using FluentMigrator;

namespace DBDomain.Migrate
{
	[Migration(202004270003)]
	public class To_20200427_0003 : ForwardOnlyMigration
	{

		public override void Up()
		{
			Execute.WithConnection((c, t) =>
			{
				var roles = c.Query<DBRole>("select * from \"Roles\"", transaction: t);
				// Roles already holding GlobalOrgCreate are skipped, and each other role gets its
				// own update statement.
				var roles2 = roles.Where(p => p.Rights.Contains(DBLayer.RoleRights.GlobalOrgCreate) == false).ToArray();

				foreach (var dr in roles2)
				{
					dr.Rights = dr.Rights.Concat(new [] { DBLayer.RoleRights.OtherSettingsViewModules }).ToArray();
					c.Execute("update \"Roles\" set \"Data\" = @Data where \"ID\" = @ID",
						new { dr.ID, dr.Data }, t);
				}
			});
		}
	}
}
