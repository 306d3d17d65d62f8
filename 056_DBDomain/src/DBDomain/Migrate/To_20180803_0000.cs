/*
 * Creates OrgGroupRole, which links a role, a user and an optional OrgGroup, and gives OrgGroup a
 * UID column.
 */
using DBDomain.Migrate;
using Dapper;
using FluentMigrator;
using System;
using System.Linq;

namespace DBDomain.Migrate
{
    [Migration(201808030000, TransactionBehavior.None)]
    public class To_20180803_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            var tableName = "OrgGroupRole";
            Create.Table(tableName).WithBaseEntity()
                .WithColumn("IDROLE").AsInt32().NotNullable().ForeignKey("FK_OrgGroupRole_Roles", "Roles", "ID")
                .WithColumn("IDUSER").AsInt32().NotNullable().ForeignKey("FK_OrgGroupRole_Users", "Users", "ID")
                .WithColumn("IDG").AsInt32().Nullable().ForeignKey("FK_OrgGroupRole_Org", "OrgGroup", "ID")
                .WithColumn("_Created").AsDateTime().NotNullable();

            // IDG is nullable, so uniqueness differs by database. SQL Server treats nulls as
            // equal, allowing one null-IDG row per role and user. PostgreSQL allows several such
            // rows.
            Create.Index("IX_OrgGroupRole_Fields").OnTable(tableName)
                    .OnColumn("IDROLE").Ascending()
                    .OnColumn("IDUSER").Ascending()
                    .OnColumn("IDG").Ascending()
                .WithOptions().Unique();

            // The NewGuid default gives every existing OrgGroup row its own UID, which is what
            // lets the column be non-nullable.
            Alter.Table("OrgGroup")
                .AddColumn("UID").AsGuid().NotNullable().WithDefaultValue(SystemMethods.NewGuid);
        }
    }
}
