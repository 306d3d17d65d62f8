/*
 * Creates UserToken, which stores tokens per user along with device type and user agent.
 */
using System;
using System.Linq;
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201808290000, TransactionBehavior.None)]
    public class To_20180829_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            var tableName = "UserToken";
            Create.Table(tableName).WithBaseLoggableEntity()
                .WithColumn("Token").AsString(200).NotNullable()
                .WithColumn("IDUSER").AsInt32().NotNullable()
                .WithColumn("DeviceType").AsInt32().NotNullable()
                .WithColumn("UserAgent").AsString(128).NotNullable()
                ;

            Create.Index("IX_UserToken_UID").OnTable(tableName).OnColumn("UID").Ascending();
            // The unique index allows a token string only once per user, but different users may
            // share the same token.
            Create.Index("IX_UserToken_IDUSER_Token").OnTable(tableName).WithOptions().Unique()
                .OnColumn("IDUSER").Ascending()
                .OnColumn("Token").Ascending();
        }
    }
}
