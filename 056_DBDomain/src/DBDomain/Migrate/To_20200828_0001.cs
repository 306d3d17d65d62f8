/*
 * Grants the Task and TaskG rights to the Administrator, User and Read-only roles. It reads every
 * Roles row inside the migration's transaction and appends the numeric rights codes to each
 * matching role's comma-separated Data list. User gets view and change, Read-only gets view only,
 * and Administrator gets all eight rights.
 */
using System;
using Dapper;
using System.Linq;
using System.Data;

namespace DBDomain.Migrate
{
    [FluentMigrator.Migration(202008280001)]
    public class To_20200828_0001 : MigrationAbstract
    {
        public override void Up()
        {
            Execute.WithConnection((c, tr) =>
            {
                var data = c.Query<DBRole_0828>("select * from \"Roles\"", transaction: tr).ToArray();

                AddRoleRights(data, "Administrator", c, tr, new[] { DBLayer.RoleRights.TaskView, DBLayer.RoleRights.TaskChange, DBLayer.RoleRights.TaskDelete, DBLayer.RoleRights.TaskCreate,DBLayer.RoleRights.TaskGView, DBLayer.RoleRights.TaskGChange, DBLayer.RoleRights.TaskGDelete, DBLayer.RoleRights.TaskGCreate });

                AddRoleRights(data, "User", c, tr, new[] { DBLayer.RoleRights.TaskView, DBLayer.RoleRights.TaskChange,  DBLayer.RoleRights.TaskGView, DBLayer.RoleRights.TaskGChange });

                AddRoleRights(data, "Read-only", c, tr, new[] { DBLayer.RoleRights.TaskView, DBLayer.RoleRights.TaskGView });
            }
            );
        }

        /// <summary>
        /// A role name with no exact, case-sensitive match is skipped silently, so a database
        /// without that role still migrates.
        /// </summary>
        private static void AddRoleRights(DBRole_0828[] roles, string roleName, IDbConnection c, IDbTransaction transaction, DBLayer.RoleRights[] rights)
        {
            var r = roles.FirstOrDefault(p => p.Name == roleName);
            if (r == null)
                return;

            // Empty entries are dropped, and Distinct keeps the first occurrence in order. For
            // example, if Data is "3,,9" and the new rights cast to 9 and 12, Data becomes
            // "3,9,12", so rights a role already has are not duplicated.
            var rr = r.Data.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Concat(rights.Select(p => ((int)p).ToString())).Distinct();

            c.Execute("update \"Roles\" set \"Data\" = @Data where \"ID\" = @ID", new { ID = r.ID, Data = string.Join(",", rr) }, transaction: transaction);
        }

        /// <summary>
        /// Holds the Roles row shape this migration needs; Dapper fills it from select * by
        /// matching column names, and ID comes from BaseEntity.
        /// </summary>
        public class DBRole_0828 : DBLayer.BaseEntity
        {
            public string Name { get; set; }

            public string Data { get; set; }

        }
    }
}
