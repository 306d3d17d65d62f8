///***************************************************************
/// Генерация файла миграции - 2015_11_21.cs
///***************************************************************
using System;
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201511210000, TransactionBehavior.Default)]
    public class To_20151121_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            // ConfigCache is nullable, so existing Org rows start with no cached value. The
            // Int32.MaxValue size allows large blobs.
            Alter.Table("Org").AddColumn("ConfigCache").AsBinary(Int32.MaxValue).Nullable();
        }
    }
}
