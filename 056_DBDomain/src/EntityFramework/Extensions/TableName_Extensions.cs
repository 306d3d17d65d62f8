using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;

namespace EntityFramework.Extensions
{
    public static class TableName_Extensions
    {
        /// <summary>The entity's table, delimited as the database writes it (with its schema, if any).</summary>
        public static string GetTableName<T>(this DbContext db) where T : class
        {
            var entityType = db.Model.FindEntityType(typeof(T));
            return db.GetService<ISqlGenerationHelper>().DelimitIdentifier(entityType.GetTableName(), entityType.GetSchema());
        }
    }
}
