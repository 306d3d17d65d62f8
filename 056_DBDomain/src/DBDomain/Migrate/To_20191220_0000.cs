/*
 * Creates the UploadSchemaPart table with an identity primary key ID and required columns: a UID
 * guid, a Name of up to 64 characters, Offs and Total integers, and unbounded binary Data.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201912200000, TransactionBehavior.None)]
    public class To_20191220_0000 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Create.Table("UploadSchemaPart")
                .WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey()
                .WithColumn("UID").AsGuid().NotNullable()
                .WithColumn("Name").AsString(64).NotNullable()
                .WithColumn("Offs").AsInt32().NotNullable()
                .WithColumn("Total").AsInt32().NotNullable()
                .WithColumn("Data").AsBinary(int.MaxValue).NotNullable();
        }
    }
}
