/*
 * Strips the user change, create and delete rights from the role named User and writes its Data
 * back in the migration's transaction; when no such role exists, nothing changes.
 */
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

using DBLayer;

namespace DBDomain.Migrate
{
	[Migration( 201907180000 )]
	public class To_20190718_0000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			// Remove USER role rights related to user and role management
			Execute.WithConnection((c, transaction) =>
			{
				var role = c.Query<DBRole>("select * from \"Roles\" where \"Name\" = 'User'", transaction: transaction).FirstOrDefault();
				if (role != null)
				{
					// Except also drops duplicate rights, because it yields only distinct
					// elements.
					role.Rights = role.Rights.Except(new[] { RoleRights.UserChange, RoleRights.UserCreate, RoleRights.UserDelete }).ToArray();
					c.Execute("update \"Roles\" set \"Data\" = @Rights where \"ID\" = @ID", new { ID = role.ID, Rights = role.Data }, transaction);
				}
			});
		}
	}
}
