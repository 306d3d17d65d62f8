using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Query.Internal;
using Microsoft.EntityFrameworkCore.Storage;

namespace EntityFramework.Extensions
{
    /// <summary>
    /// Deletes queued by DeleteByQuery/Then; Execute sends them as one SQL command, in the order
    /// they were queued, each "delete ... where key in (the query)" with the query's values as
    /// parameters.
    /// </summary>
    public sealed class DeleteBatch
    {
        private readonly DbContext db;
        private readonly StringBuilder sql = new StringBuilder();
        private readonly List<DbParameter> parameters = new List<DbParameter>();

        internal DeleteBatch(DbContext db)
        {
            this.db = db;
        }

        public DeleteBatch Then<T>(IQueryable<T> query) where T : class
        {
            var entityType = db.Model.FindEntityType(typeof(T));
            var key = entityType.FindPrimaryKey().Properties.Single();
            var p = Expression.Parameter(typeof(T), "p");
            var keys = query.Provider.CreateQuery(Expression.Call(typeof(Queryable), nameof(Queryable.Select),
                new[] { typeof(T), key.ClrType }, query.Expression, Expression.Quote(Expression.Lambda(Expression.Property(p, key.PropertyInfo), p))));

            // The query is compiled but not run: its enumerable holds the command and the values.
            var enumerable = keys.Provider.Execute<IEnumerable>(keys.Expression);
            var context = (RelationalQueryContext)field(enumerable, "_relationalQueryContext");
            var command = ((RelationalCommandCache)field(enumerable, "_relationalCommandCache")).GetRelationalCommand(context.ParameterValues);

            var n = parameters.Count;
            var text = command.CommandText;
            foreach (var parm in command.Parameters.OrderByDescending(x => x.InvariantName.Length))
            {
                var name = parm.InvariantName + "_" + n++;
                text = Regex.Replace(text, "@" + Regex.Escape(parm.InvariantName) + @"\b", "@" + name);
                parameters.Add(parameter(name, context.ParameterValues[parm.InvariantName]));
            }

            var h = db.GetService<ISqlGenerationHelper>();
            sql.Append("DELETE FROM ").Append(h.DelimitIdentifier(entityType.GetTableName(), entityType.GetSchema()))
               .Append(" WHERE ").Append(h.DelimitIdentifier(key.GetColumnName())).Append(" IN (").Append(text).AppendLine(");");
            return this;
        }

        /// <summary>
        /// The other batch was run when it was made (IQueryable.DeleteByQuery), so nothing is added.
        /// </summary>
        public DeleteBatch Then(DeleteBatch other)
        {
            return this;
        }

        /// <summary>
        /// Runs the queued deletes (in the context's transaction, if one is open) and empties the
        /// queue; returns the rows deleted.
        /// </summary>
        public int Execute()
        {
            if (sql.Length == 0)
                return 0;
            // ExecuteSqlRaw formats the text with the parameter names, so braces are doubled.
            var affected = db.Database.ExecuteSqlRaw(sql.ToString().Replace("{", "{{").Replace("}", "}}"), parameters.ToArray());
            sql.Clear();
            parameters.Clear();
            return affected;
        }

        internal DbParameter parameter(string name, object value)
        {
            var prm = db.Database.GetDbConnection().CreateCommand().CreateParameter();
            prm.ParameterName = name;
            prm.Value = value ?? DBNull.Value;
            return prm;
        }

        internal static object field(object obj, string name)
        {
            return obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }
    }

    public static class Delete_Extensions
    {
        /// <summary>
        /// Queues the delete of the query's rows; more follow with Then, and Execute runs them.
        /// </summary>
        public static DeleteBatch DeleteByQuery<T>(this DbContext db, IQueryable<T> query) where T : class
        {
            return new DeleteBatch(db).Then(query);
        }

        /// <summary>
        /// Deletes the query's rows now, in one statement.
        /// </summary>
        public static DeleteBatch DeleteByQuery<T>(this IQueryable<T> query) where T : class
        {
            var enumerable = query.Provider.Execute<IEnumerable>(query.Expression);
            var db = ((QueryContext)DeleteBatch.field(enumerable, "_relationalQueryContext")).Context;
            var batch = db.DeleteByQuery(query);
            batch.Execute();
            return batch;
        }

        /// <summary>
        /// Deletes the rows of T with these keys in one statement.
        /// </summary>
        public static int DeleteByKey<T, TKey>(this DbContext db, params TKey[] keys) where T : class
        {
            if (keys.Length == 0)
                return 0;
            var entityType = db.Model.FindEntityType(typeof(T));
            var key = entityType.FindPrimaryKey().Properties.Single();
            var h = db.GetService<ISqlGenerationHelper>();
            var batch = new DeleteBatch(db);
            var prms = keys.Select((k, i) => batch.parameter("p" + i, k)).ToArray();
            var sql = $"DELETE FROM {h.DelimitIdentifier(entityType.GetTableName(), entityType.GetSchema())} WHERE {h.DelimitIdentifier(key.GetColumnName())} IN ({string.Join(", ", prms.Select(p => "@" + p.ParameterName))})";
            return db.Database.ExecuteSqlRaw(sql.Replace("{", "{{").Replace("}", "}}"), prms);
        }
    }
}
