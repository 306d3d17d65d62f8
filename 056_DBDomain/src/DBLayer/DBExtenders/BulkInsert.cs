using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Storage;

namespace DBLayer.DBExtenders
{
    /// <summary>
    /// Rows of one entity inserted in batches (063's PropertyImporter): each Take gives the insert of the next rows, its
    /// values as parameters, or null when no row is left.
    /// </summary>
    public sealed class BulkInsert<T> where T : class
    {
        private readonly DbContext db;
        private readonly Queue<T> rows = new Queue<T>();

        internal BulkInsert(DbContext db)
        {
            this.db = db;
        }

        public BulkInsert<T> Add(params T[] items)
        {
            foreach (var item in items)
                rows.Enqueue(item);
            return this;
        }

        /// <summary>The insert of at most count rows into the table (null: the entity's), the columns the database does not generate.</summary>
        public BulkInsertBatch Take(string tableName, int count)
        {
            if (rows.Count == 0)
                return null;
            var entityType = db.Model.FindEntityType(typeof(T));
            var h = db.GetService<ISqlGenerationHelper>();
            var columns = entityType.GetProperties().Where(p => p.PropertyInfo != null && p.ValueGenerated == ValueGenerated.Never).ToArray();
            var sql = new StringBuilder("INSERT INTO ").Append(tableName ?? h.DelimitIdentifier(entityType.GetTableName(), entityType.GetSchema()))
                .Append(" (").Append(string.Join(", ", columns.Select(p => h.DelimitIdentifier(p.GetColumnName())))).Append(") VALUES ");
            var parameters = new DynamicParameters();
            // SQL Server takes at most 2100 parameters a command, and a command of thousands is slow to prepare: at most
            // about 500 parameters go at once
            count = Math.Min(count, Math.Max(1, 500 / columns.Length));
            for (int n = 0; n < count && rows.Count > 0; n++)
            {
                var row = rows.Dequeue();
                sql.Append(n == 0 ? "(" : ", (").Append(string.Join(", ", columns.Select((p, i) =>
                {
                    var value = p.PropertyInfo.GetValue(row);
                    var converter = p.GetValueConverter();
                    parameters.Add("p" + n + "_" + i, converter != null && value != null ? converter.ConvertToProvider(value) : value);
                    return "@p" + n + "_" + i;
                }))).Append(")");
            }
            return new BulkInsertBatch(sql.ToString(), parameters);
        }
    }

    /// <summary>One insert of a BulkInsert: its SQL and its parameters.</summary>
    public sealed class BulkInsertBatch
    {
        public readonly string Sql;
        public readonly object Parameters;

        internal BulkInsertBatch(string sql, object parameters)
        {
            Sql = sql;
            Parameters = parameters;
        }
    }

    public static class BulkInsert_Extenders
    {
        public static BulkInsert<T> BulkInsert<T>(this DBStorage db) where T : class => new BulkInsert<T>(db);

        /// <summary>Runs a batch with its own parameters (those given here are not used).</summary>
        public static int Exec(this DBStorage db, BulkInsertBatch batch, object parameters) => db.Exec(batch.Sql, batch.Parameters);
    }
}
