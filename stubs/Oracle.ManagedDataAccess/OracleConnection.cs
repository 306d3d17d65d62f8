// Stand-in for Oracle.ManagedDataAccess.Client.OracleConnection (the Oracle client is not served by
// NuGet for net48 here, and its database server can't be had): a plain connection that keeps its
// connection string and state; Open fails as it does when the server in "Data Source" can't be
// reached, so the caller's error path runs.
using System;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
	public sealed class OracleConnection : DbConnection
	{
		private ConnectionState state = ConnectionState.Closed;

		public OracleConnection()
		{
		}

		public OracleConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString { get; set; }

		public override string Database => string.Empty;

		public override string DataSource => new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty }
			.TryGetValue("Data Source", out object source) ? source as string : null;

		public override string ServerVersion => string.Empty;

		public override ConnectionState State => state;

		public override void Open()
		{
			throw new InvalidOperationException("Oracle server '" + DataSource + "' cannot be reached (no Oracle client here).");
		}

		public override void Close()
		{
			state = ConnectionState.Closed;
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new InvalidOperationException("The connection is not open.");
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new InvalidOperationException("The connection is not open.");
		}

		protected override DbCommand CreateDbCommand()
		{
			throw new InvalidOperationException("The connection is not open.");
		}
	}
}
