/*
 * Holds the properties of a proxy server as a plain settable object that Json.NET can serialize
 * and that can be built as a copy of any ITransferServerSettings. The copy constructor first
 * rejects a null source, then assigns each property from it one by one. Derived types shown here
 * add an Id and, for responses, an operation result.
 */
using System;
using Newtonsoft.Json;
using ServerClient;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет реализацию <see cref="ITransferServerSettings"/>, описывающую свойства прокси-сервера.
    /// </summary>
    public class TransferServerSettings : ITransferServerSettings, ITransferServerInfo
    {
        /// <summary>
        /// Инициализирует новый экземпляр <see cref="TransferServerSettings"/>.
        /// </summary>
        public TransferServerSettings()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="TransferServerSettings"/> копией указанных настроек.
        /// </summary>
        /// <param name="settings">Исходные настройки.</param>
        public TransferServerSettings(ITransferServerSettings settings)
        {
            // A null source throws ArgumentNullException with a localized text before any property
            // is assigned.
            if (settings == null)
                throw new ArgumentNullException(LocalizedStrings.GetString2(350));

            // Each property added to this class needs its own line in this list, or copies made
            // through this constructor leave it at its default value.
            Address = settings.Address;
            Port = settings.Port;
            Format = settings.Format;
            Status = settings.Status;
            RedirectAllDevices = settings.RedirectAllDevices;
            Description = settings.Description;
            Period = settings.Period;
            ActionUrl = settings.ActionUrl;
            User = settings.User;
            Password = settings.Password;
            SerialPrefix = settings.SerialPrefix;
            ConnectionPoolSize = settings.ConnectionPoolSize;
            ConnectionKeepAlive = settings.ConnectionKeepAlive;
            ConnectionUseSsl = settings.ConnectionUseSsl;
            ConvertPassCounting = settings.ConvertPassCounting;
            SqlDateTimeFormat = settings.SqlDateTimeFormat;
            SqlExportMode = settings.SqlExportMode;
            SqlDatabaseName = settings.SqlDatabaseName;
            DynamicServer = settings.DynamicServer;
            DynamicServerReason = settings.DynamicServerReason;
            BatchSize = settings.BatchSize;
            BatchSizeBin = settings.BatchSizeBin;
            DetailedLog = settings.DetailedLog;
            SkipBinData = settings.SkipBinData;
        }

        /// <summary>
        /// Only the first five properties carry explicit JSON names; under Json.NET's default
        /// naming, the rest are written and read under their C# names.
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Port is stored as given, with no range check in this class.
        /// </summary>
        [JsonProperty("port")]
        public int Port { get; set; }

        [JsonProperty("format")]
        public int Format { get; set; }

        [JsonProperty("status")]
        public TransferServerStatus Status { get; set; }

        [JsonProperty("redirect_all_devices")]
        public bool RedirectAllDevices { get; set; }

        public string Description { get; set; }

        public int Period { get; set; }

        public string ActionUrl { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public string SerialPrefix { get; set; }

        /// <summary>
        /// ConnectionPoolSize, like BatchSize and BatchSizeBin, accepts any int here, including
        /// zero or negative values.
        /// </summary>
        public int ConnectionPoolSize { get; set; }

        public bool ConnectionKeepAlive { get; set; }

        public bool ConnectionUseSsl { get; set; }

        public bool ConvertPassCounting { get; set; }

        public string SqlDateTimeFormat { get; set; }

        public int SqlExportMode { get; set; }

        public string SqlDatabaseName { get; set; }

        public bool DynamicServer { get; set; }

        public int DynamicServerReason { get; set; }

        public int BatchSize { get; set; }

        public int BatchSizeBin { get; set; }

        public bool DetailedLog { get; set; }

        public bool SkipBinData { get; set; }
    }
}
