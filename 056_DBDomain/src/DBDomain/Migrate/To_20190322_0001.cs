/*
 * Grants APIAccess and MobileAccess to each role that has neither, rewriting its row via Dapper
 * within the migration's transaction.
 */
using DBLayer;
using Dapper;
using System;
using System.Linq;

namespace DBDomain.Migrate {
	[FluentMigrator.Migration(201903220001)]
	public class To_20190322_0001 : FluentMigrator.ForwardOnlyMigration {
		public override void Up() {
			Execute.WithConnection((c, tr) => {
				foreach(var i in c.Query<DBRole>("select * from \"Roles\"", transaction: tr).ToArray()) {
					// A role holding just one of the two rights fails this test and is left
					// unchanged.
					if(!i.Rights.Contains(RoleRights.APIAccess) && !i.Rights.Contains(RoleRights.MobileAccess)) {
						i.Rights = i.Rights.
							Concat(new[] { RoleRights.APIAccess, RoleRights.MobileAccess }).
							ToArray();

						c.Execute("update \"Roles\" set \"Data\" = @Data where \"ID\"=@ID", new { i.ID, i.Data }, tr);
					}
				}
			});
		}
	}
}
