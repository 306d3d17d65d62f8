/*
 * Adds a nullable IDROLE column to ExternalUserGroup that references Roles.ID; deleting a role
 * sets it back to NULL instead of removing the group.
 */
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(202008190002)]
    public class To_20200819_0002 : MigrationAbstract
    {
        public override void Up()
        {
            Alter.Table("ExternalUserGroup").AddColumn("IDROLE").AsInt32().Nullable().ForeignKey("FK_ExternalUserGroup_Roles", "Roles", "ID").OnDelete(System.Data.Rule.SetNull);
        }
    }
}
