/*
 * Adds the trips, stages and charts view rights to each role holding CarTrackView, using Dapper on
 * the migration's connection and transaction.
 */
using DBLayer;
using Dapper;
using System;
using System.Linq;

namespace DBDomain.Migrate {
	[FluentMigrator.Migration(201902080001)]
	public class To_20190208_0001 : FluentMigrator.ForwardOnlyMigration {
		public override void Up() {
			Execute.WithConnection((c, tr) => {
				// ToArray loads all roles before any update runs on the same connection.
				foreach(var i in c.Query<DBRole>("select * from \"Roles\"", transaction: tr).ToArray()) {
					if(i.Rights.Contains(RoleRights.CarTrackView)) {
						i.Rights = i.Rights.
							Concat(new[] { RoleRights.CarTripsView, RoleRights.CarStagesView, RoleRights.CarChartsView }).
							ToArray();

						c.Execute("update \"Roles\" set \"Data\"=@Data where \"ID\"=@ID", new { i.ID, i.Data }, tr);
					}
				}
			});
		}
	}
}
