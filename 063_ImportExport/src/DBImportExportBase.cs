using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;
using DBLayer;
using MsgPack.Serialization;

namespace ImportExport
{
    /// <summary>
    /// What the database export shares: the database it reads (a new context per call of getDB),
    /// the log, the zip file it writes, and the names and packing of the table entries.
    /// </summary>
    public abstract class DBImportExportBase
    {
        /// <summary>
        /// Extension of a table's entry in the zip.
        /// </summary>
        protected const string EXT = ".msgpack";

        protected readonly string connectionString;
        protected readonly SupportedDBType dbType;
        protected readonly NLog.ILogger logger;
        protected readonly string fileName;

        protected DBImportExportBase(string connectionString, SupportedDBType dbType, NLog.ILogger logger, string fileName)
        {
            this.connectionString = connectionString;
            this.dbType = dbType;
            this.logger = logger;
            this.fileName = fileName;
        }

        protected DBStorage getDB() => new DBStorage(connectionString, dbType);

        /// <summary>
        /// The entity's table name ([Table] on the entity class), else its class name.
        /// </summary>
        protected static string getTableName<T>() => typeof(T).GetCustomAttribute<TableAttribute>()?.Name ?? typeof(T).Name;

        /// <summary>
        /// Packs and unpacks a batch of rows of one table.
        /// </summary>
        protected static MessagePackSerializer<T[]> getSerializer<T>() => MessagePackSerializer.Get<T[]>();
    }
}
