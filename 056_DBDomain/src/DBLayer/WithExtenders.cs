/*
 * Replaces the connection string on a DbContext's underlying connection and returns the same
 * context so calls can be chained.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace DBLayer
{
    public static class WithExtenders
    {
        /// <summary>
        /// Компатибилити для портирования
        /// </summary>
        public static T WithConnectionString<T>(this T db, String connectionString) where T : DbContext
        {
            db.Database.GetDbConnection().ConnectionString = connectionString;
            return db;
        }
    }
}
