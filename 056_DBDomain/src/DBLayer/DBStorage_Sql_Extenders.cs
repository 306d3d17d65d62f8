using System;
using System.Data;
using System.Linq;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace DBLayer
{
    /// <summary>
    /// Plain SQL on the context's connection (inside its open transaction, if any), with the
    /// values passed as parameters; and a unit of work in one transaction.
    /// </summary>
    public static class DBStorage_Sql_Extenders
    {
        public static int Exec(this DBStorage db, string sql, object parameters = null)
        {
            return db.Database.GetDbConnection().Execute(sql, parameters, db.Database.CurrentTransaction?.GetDbTransaction(), db.Database.GetCommandTimeout());
        }

        public static T[] Query<T>(this DBStorage db, string sql, object parameters = null)
        {
            return db.Database.GetDbConnection().Query<T>(sql, parameters, db.Database.CurrentTransaction?.GetDbTransaction(), true, db.Database.GetCommandTimeout()).ToArray();
        }

        /// <summary>
        /// Runs the work, saves what it left pending and commits; an exception rolls all of it back.
        /// </summary>
        public static T InTransaction<T>(this DBStorage db, Func<DBStorage, T> work, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            using (var tr = db.Database.BeginTransaction(isolationLevel))
            {
                var result = work(db);
                db.SaveChanges();
                tr.Commit();
                return result;
            }
        }

        public static void InTransaction(this DBStorage db, Action<DBStorage> work, IsolationLevel isolationLevel = IsolationLevel.ReadCommitted)
        {
            db.InTransaction(d => { work(d); return 0; }, isolationLevel);
        }
    }
}
