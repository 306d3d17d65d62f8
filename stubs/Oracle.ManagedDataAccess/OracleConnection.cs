// Stand-in for Oracle.ManagedDataAccess.Client.OracleConnection (the Oracle client is not served by
// NuGet for net48 here, and an Oracle server can't be had): the connection runs its callers' SQL on the
// PostgreSQL server that its "Data Source" names (host[:port][/database], or a descriptor's HOST, PORT and
// SERVICE_NAME), as its "User Id" with its "Password"; the data the callers read is given to that server
// by telsafen.sql (see README). A server that does not answer, a refused login, or SQL that only Oracle
// knows fails as an error, so the caller's error path runs.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.ManagedDataAccess.Client
{
	public sealed class OracleConnection : DbConnection
	{
		private NpgsqlConnection server;

		public OracleConnection()
		{
		}

		public OracleConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString { get; set; }

		public override string Database => server?.Database ?? string.Empty;

		public override string DataSource => new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty }
			.TryGetValue("Data Source", out object source) ? source as string : null;

		public override string ServerVersion => server?.ServerVersion ?? string.Empty;

		public override ConnectionState State => server?.State ?? ConnectionState.Closed;

		/// <summary>The PostgreSQL connection that the Oracle connection string names, made at first use.</summary>
		private NpgsqlConnection Server
		{
			get
			{
				if (server != null)
				{
					return server;
				}
				var given = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty };
				string source = DataSource ?? string.Empty;
				var target = new NpgsqlConnectionStringBuilder();
				string port, database;
				Match descriptor = Regex.Match(source, @"HOST\s*=\s*([^)\s]+)", RegexOptions.IgnoreCase);
				if (descriptor.Success)
				{
					target.Host = descriptor.Groups[1].Value;
					port = Regex.Match(source, @"PORT\s*=\s*(\d+)", RegexOptions.IgnoreCase).Groups[1].Value;
					database = Regex.Match(source, @"(?:SERVICE_NAME|SID)\s*=\s*([^)\s]+)", RegexOptions.IgnoreCase).Groups[1].Value;
				}
				else
				{
					Match easy = Regex.Match(source.Trim(), @"^(?://)?([^:/\s]+)(?::(\d+))?(?:/(\S+))?");
					if (!easy.Success)
					{
						throw new ArgumentException("Data Source '" + source + "' names no host.");
					}
					target.Host = easy.Groups[1].Value;
					port = easy.Groups[2].Value;
					database = easy.Groups[3].Value;
				}
				if (port.Length > 0)
				{
					target.Port = int.Parse(port);
				}
				if (database.Length > 0)
				{
					target.Database = database;
				}
				target.Username = given.TryGetValue("User Id", out object user) ? user as string : null;
				target.Password = given.TryGetValue("Password", out object password) ? password as string : null;
				return server = new NpgsqlConnection(target.ConnectionString);
			}
		}

		public override void Open()
		{
			Server.Open();
		}

		public override void Close()
		{
			server?.Close();
		}

		public override void ChangeDatabase(string databaseName)
		{
			Server.ChangeDatabase(databaseName);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Server.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return Server.CreateCommand();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				server?.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
