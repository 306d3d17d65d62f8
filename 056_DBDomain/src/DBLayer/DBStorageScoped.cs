/*
 * A writable context that adds nothing and forwards its connection string and database type to
 * DBStorage.
 */
using Shared;

namespace DBLayer
{
    public class DBStorageScoped : DBStorage
    {
        public DBStorageScoped(string connectionString, SupportedDBType dbType = SupportedDBType.MSSQL) : base(connectionString, dbType) { }
    }
}
