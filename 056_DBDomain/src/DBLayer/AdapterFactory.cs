using System;

namespace DBLayer
{
    /// <summary>
    /// Gives a DBStorage the billing and parameter adapter of its database type.
    /// </summary>
    internal static class AdapterFactory
    {
        internal static IDatabaseAdapter GetAdapter(SupportedDBType dbType, DBStorage db)
        {
            switch (dbType)
            {
                case SupportedDBType.MSSQL:
                    return new AdapterMSSQL(db);
                case SupportedDBType.Postgres:
                    return new AdapterPostgres(db);
                default:
                    throw new NotSupportedException($"Database '{dbType}' not suppported");
            }
        }
    }
}
