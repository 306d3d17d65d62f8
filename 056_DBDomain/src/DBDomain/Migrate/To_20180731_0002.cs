/*
 * Adds sync columns to Org: SyncRevision, which defaults to 0 for existing rows, plus nullable
 * SyncSettings text and a SyncLast timestamp.
 */
using System;
using DBDomain.Migrate;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201807310002, TransactionBehavior.None)]
    public class To_20180731_0002 : ForwardOnlyMigration
    {
        public override void Up()
        {
            Alter.Table("Org").AddColumn("SyncRevision").AsInt32().NotNullable().WithDefaultValue(0)
                .AddColumn("SyncSettings").AsString(Int32.MaxValue).Nullable()
                .AddColumn("SyncLast").AsDateTime().Nullable()
                ;
        }
    }
}
