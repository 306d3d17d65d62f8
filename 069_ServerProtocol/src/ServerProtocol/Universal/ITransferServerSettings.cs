/*
 * Describes a transfer server's full settings record as JSON keys. It adds a description, a period
 * and the grouped options below to the address, port, format, status and redirect flag inherited
 * from ITransferServerInfo. ITransferManager.SetTransferServerSettings takes this interface, while
 * AddTransferServer takes TransferServerSettings.
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{
	public interface ITransferServerSettings : ITransferServerInfo
	{
		[JsonProperty("description")]
		string Description { get; set; }

		[JsonProperty("period")]
		int Period { get; set; }

		#region Div_Webhook

		[JsonProperty("action_url")]
		string ActionUrl { get; set; }

		/// <summary>
		/// The C# name User maps to the key user_name and Password to user_password, so JSON built
		/// by hand must use the keys, not the property names.
		/// </summary>
		[JsonProperty("user_name")]
		string User { get; set; }

		[JsonProperty("user_password")]
		string Password { get; set; }

		#endregion

		#region ODBC

		[JsonProperty("serial_prefix")]
		string SerialPrefix { get; set; }

		[JsonProperty("connection_pool_size")]
		int ConnectionPoolSize { get; set; }

		[JsonProperty("connection_keep_alive")]
		bool ConnectionKeepAlive { get; set; }

		[JsonProperty("connection_use_ssl")]
		bool ConnectionUseSsl { get; set; }

		[JsonProperty("convert_pass_counting")]
		bool ConvertPassCounting { get; set; }

		#endregion

		#region Div_SQL

		[JsonProperty("sql_datetime_format")]
		string SqlDateTimeFormat { get; set; }

		[JsonProperty("sql_export_mode")]
		int SqlExportMode { get; set; }

		[JsonProperty("sql_database_name")]
		string SqlDatabaseName { get; set; }

		#endregion

		#region Div_Serveri

		[JsonProperty("dynamic_server")]
		bool DynamicServer { get; set; }

		[JsonProperty("dynamic_server_reason")]
		int DynamicServerReason { get; set; }

		[JsonProperty("batch_size")]
		int BatchSize { get; set; }

		[JsonProperty("batch_size_bin")]
		int BatchSizeBin { get; set; }

		[JsonProperty("detailed_log")]
		bool DetailedLog { get; set; }

		[JsonProperty("skip_bin_data")]
		bool SkipBinData { get; set; }

		#endregion
	}
}
