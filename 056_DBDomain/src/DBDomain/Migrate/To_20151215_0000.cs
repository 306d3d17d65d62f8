///***************************************************************
/// Генерация файла миграции - 2015_12_15.cs
///***************************************************************
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201512150000, TransactionBehavior.Default)]
    public class To_20151215_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // RedirectHost is nullable and up to 200 characters long. Existing Org rows get NULL
            // until a value is written.
            Alter.Table("Org").AddColumn("RedirectHost").AsString(200).Nullable();
        }
    }
}
