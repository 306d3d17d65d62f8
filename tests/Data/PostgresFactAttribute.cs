using System;
using Npgsql;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// A fact that needs the PostgreSQL server of this machine (.ci/run starts it and makes the
    /// role and database): skipped only when no server answers.
    /// </summary>
    public sealed class PostgresFactAttribute : FactAttribute
    {
        public static readonly string ConnectionString =
            Environment.GetEnvironmentVariable("AGTEST_PG") ?? "Host=localhost;Port=5432;Database=agtest;Username=agtest;Password=agtest;Pooling=false";

        public PostgresFactAttribute()
        {
            try
            {
                using (var c = new NpgsqlConnection(new NpgsqlConnectionStringBuilder(ConnectionString) { Database = "postgres", Timeout = 3 }.ToString()))
                    c.Open();
            }
            catch (NpgsqlException e)
            {
                Skip = "no PostgreSQL server answers: " + e.Message;
            }
        }
    }
}
