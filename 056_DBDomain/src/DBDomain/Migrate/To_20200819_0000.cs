/*
 * Creates ExternalUserGroup, holding groups identified by an SID string and billing type, each
 * with a name, owner, time added and optional last sync time. A unique index allows one row per
 * billing type and SID pair. The second migration adds another unique index on the same two
 * columns under a different name.
 */
using FluentMigrator;
using System;

namespace DBDomain.Migrate
{
    /// <summary>
    /// 05A0: Внешние пользователи в билинговой системе
    /// </summary>
    [Migration(202008190000, TransactionBehavior.None)]
    public class To_20200819_0000 : MigrationAbstract
    {
        public override void Up()
        {
            Create.Table("ExternalUserGroup")
                .WithBaseEntity()
                .WithColumn("SID").AsString(64).NotNullable()
                .WithColumn("Name").AsString(64).NotNullable()
                .WithColumn("Added").AsDateTime().NotNullable()
                .WithColumn("BillingType").AsInt32().NotNullable()
                .WithColumn("LastSync").AsDateTime().Nullable()
                .WithColumn("Owner").AsString(64).NotNullable();

            // Uniqueness covers the pair, so SID "x" may appear once with BillingType 1 and again
            // with BillingType 2.
            Create.Index("IX_ExternalUserGroup")
             .OnTable("ExternalUserGroup")
             .OnColumn("BillingType").Ascending()
             .OnColumn("SID").Ascending()
             .WithOptions().Unique();

        }
    }

    [Migration(202008190001, TransactionBehavior.None)]
    public class To_20200819_0001 : MigrationAbstract
    {
        public override void Up()
        {
           Create.Index("IX_ExternalUserGroup_SID")
             .OnTable("ExternalUserGroup")
             .OnColumn("BillingType").Ascending()
             .OnColumn("SID").Ascending()
             .WithOptions().Unique();
        }
    }
}
