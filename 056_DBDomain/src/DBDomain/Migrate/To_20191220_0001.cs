/*
 * Adds a non-nullable DT date-time column to UploadSchemaPart, declared without a default value.
 */
using FluentMigrator;

namespace DBDomain.Migrate
{
    [Migration(201912200001, TransactionBehavior.None)]
    public class To_20191220_0001 : ForwardOnlyMigration
    {
        public override void Up()
        {
            _ = Alter.Table("UploadSchemaPart").AddColumn("DT").AsDateTime().NotNullable();
        }
    }
}
