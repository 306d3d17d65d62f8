/*
 * A read-only context that adds nothing and passes its connection string and database type
 * straight to DBStorageReadonly.
 */
using Microsoft.EntityFrameworkCore;
using Shared;

namespace DBLayer
{
    public class DBStorageReadonlyScoped : DBStorageReadonly
    {
        public DBStorageReadonlyScoped(string connectionString, SupportedDBType dbType = SupportedDBType.MSSQL) : base(connectionString, dbType) { }
    }
}
