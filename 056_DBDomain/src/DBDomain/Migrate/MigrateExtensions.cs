/*
 * Fluent table-builder helpers that add shared key columns: an int identity primary key ID and a
 * non-null Guid UID, optionally followed by two timestamps.
 */
using FluentMigrator.Builders.Create.Table;

namespace DBDomain.Migrate
{
    public static class MigrateExtensions
    {
        public static ICreateTableColumnOptionOrWithColumnSyntax WithBaseEntity(this ICreateTableWithColumnOrSchemaOrDescriptionSyntax obj)
        {
            return obj.WithColumn("ID").AsInt32().NotNullable().Identity().PrimaryKey().WithColumn("UID").AsGuid().NotNullable();
        }

        public static ICreateTableColumnOptionOrWithColumnSyntax WithBaseLoggableEntity(this ICreateTableWithColumnOrSchemaOrDescriptionSyntax obj)
        {            
            // Both timestamps are non-null and have no default, so every insert must supply them.
            return obj.WithBaseEntity().WithColumn("_Created").AsDateTime().NotNullable().WithColumn("_Updated").AsDateTime().NotNullable();
        }        
    }
}
