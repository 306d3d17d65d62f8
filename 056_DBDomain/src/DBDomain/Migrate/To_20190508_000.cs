/*
 * Gives the schema upload and download rights to each role that holds the organization-change
 * right, reading and writing the Roles table on the migration's own connection and transaction.
 */
using System;
using System.Linq;

using Dapper;
using FluentMigrator;
using FluentMigrator.Runner;

using DBLayer;

namespace DBDomain.Migrate
{
	[Migration( 201905080000 )]
	public class To_20190508_000 : ForwardOnlyMigration
	{
		public override void Up()
		{
			Execute.WithConnection((c, tr) =>
			{
				// schema upload and download rights
				var roles = c.Query<DBRole>("select * from \"Roles\"", transaction: tr).ToArray();
				foreach (var role in roles)
				{
					// Roles that already hold either schema right are skipped; every other role is
					// written back below, even when its rights did not change.
					if (role.Rights.Contains(RoleRights.SchemaUpload) || role.Rights.Contains(RoleRights.SchemaDownload))
						continue;
					if (role.Rights.Contains(RoleRights.OrgChange))
					{
						role.Rights = role.Rights.Concat(new[] { RoleRights.SchemaUpload, RoleRights.SchemaDownload }).ToArray();
					}
					c.Execute("update \"Roles\" set \"Data\" = @Rights where \"ID\"=@ID",
						new
						{
							ID = role.ID,
							Rights = role.Data
						}, tr);
				}
			});
		}
	}
}
