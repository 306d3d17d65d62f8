using System;
using System.Diagnostics;
using Npgsql;
using Xunit;

namespace Tests.Common
{
    /// <summary>
    /// A fact that needs the PostgreSQL server of this machine (.ci/run starts it and makes the
    /// role): skipped only when no server answers, and never in CI (CI=true), where a broken
    /// database set-up must fail the run; a server that refuses the role or password fails the
    /// tests anywhere. Each test run works in a database of its own, dropped at the end, as other
    /// runs may share the server.
    /// </summary>
    public sealed class PostgresFactAttribute : FactAttribute
    {
        public static readonly string ConnectionString = new NpgsqlConnectionStringBuilder(
            Environment.GetEnvironmentVariable("AGTEST_PG") ?? "Host=localhost;Port=5432;Username=agtest;Password=agtest")
        {
            Database = "agtest_" + Process.GetCurrentProcess().Id,
            Pooling = false
        }.ToString();

        public PostgresFactAttribute()
        {
            try
            {
                using (var c = Maintenance())
                    c.Open();
            }
            catch (NpgsqlException e) when (!(e is PostgresException) && Environment.GetEnvironmentVariable("CI") != "true")
            {
                Skip = "no PostgreSQL server answers: " + e.Message;
            }
        }

        internal static NpgsqlConnection Maintenance() =>
            new NpgsqlConnection(new NpgsqlConnectionStringBuilder(ConnectionString) { Database = "postgres", Timeout = 3 }.ToString());
    }

    /// <summary>
    /// Drops the run's database after the PostgreSQL tests.
    /// </summary>
    public sealed class PostgresDatabase : IDisposable
    {
        public void Dispose()
        {
            try
            {
                using (var c = PostgresFactAttribute.Maintenance())
                {
                    c.Open();
                    using (var cmd = new NpgsqlCommand($"drop database if exists \"{new NpgsqlConnectionStringBuilder(PostgresFactAttribute.ConnectionString).Database}\"", c))
                        cmd.ExecuteNonQuery();
                }
            }
            catch (NpgsqlException)
            {
            }
        }
    }

    [CollectionDefinition("PostgreSQL")]
    public sealed class PostgresCollection : ICollectionFixture<PostgresDatabase>
    {
    }
}
