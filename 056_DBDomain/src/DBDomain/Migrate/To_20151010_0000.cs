///***************************************************************
/// Генерация файла миграции - 2015_10_10.cs
///***************************************************************
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    /// <summary>
    /// ForwardOnlyMigration provides no rollback, so migrating down past version 201510100000
    /// cannot undo this table.
    /// </summary>
    [Migration(201510100000, TransactionBehavior.Default)]
    public class To_20151010_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            string tableName = "Token";
            // The four counters are NOT NULL, so every insert must supply them. ValidFrom and
            // ValidTo may be NULL. Content uses the Int32.MaxValue size to get the provider's
            // largest binary type.
            Create.Table(tableName).WithBaseEntity()
                .WithColumn("Cars").AsInt32().NotNullable()
                .WithColumn("CGroups").AsInt32().NotNullable()
                .WithColumn("GFs").AsInt32().NotNullable()
                .WithColumn("GFGroups").AsInt32().NotNullable()
                .WithColumn("ValidFrom").AsDateTime().Nullable()
                .WithColumn("ValidTo").AsDateTime().Nullable()
                .WithColumn("Content").AsBinary(Int32.MaxValue).NotNullable();
            // The unique index rejects a second Token row with the same UID and also serves
            // lookups by UID.
            Create.Index("IX_Token_UID").OnTable(tableName).OnColumn("UID").Unique();
        }
    }
}
