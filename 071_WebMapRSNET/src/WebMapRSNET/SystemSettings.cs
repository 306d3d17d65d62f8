/*
 * Implements ISystemSettings from the application's configuration section. Most properties are
 * fixed defaults set at construction. Database, SMTP and ResourceSettings are rebuilt by Reload,
 * which the constructor calls, so they are populated before first use. CacheData is derived anew
 * from the current Database connection string on every read.
 */
using AutoGRAPH.Extensions;
using Config;
using DBLayer;
using NLog;
using NLog.Targets;
using System;
using System.Globalization;
using System.Configuration;

namespace WebMapRSNET {
  public class SystemSettings: ISystemSettings {
    public DatabaseSettings Database { get; private set; }
    public TrimHistorySettings TrimHistory { get; } = new TrimHistorySettings(90, 30);
    public ProxySettings Proxy { get; } = new ProxySettings(null, null, null);
    public BrandingSettings Branding { get; } = new BrandingSettings("", "", "", "", "", "");
    public CustomMapSettings MapSettings { get; } = new CustomMapSettings("", "", "", "");
    public TemplateSettings TemplateSettings { get; } = new TemplateSettings("");
    public string HostingServiceID { get; } = "";
    public CultureInfo DefaultLocale { get; } = CultureInfo.CurrentCulture;
    public string LicenseDir { get; } = "";
    public string GeocoderUrl { get; } = "";
    public string GeorouterUrl { get; } = "";
    public string LicenseFile { get; } = "";
    public string[] AdministrativeIP { get; } = new string[0];
    /// <summary>
    /// A new instance is built on each access, so it reflects the Database set by the latest
    /// Reload.
    /// </summary>
    public CacheDataSettings CacheData => new CacheDataSettings(
        Database.ConnectionString
        , SupportCacheFormat.MSSQL
        , 30
        );
    public ConvertFlags Convert { get; }
    public SMTPSettings SMTP { get; private set; }
    public ResourceSettings ResourceSettings { get; private set; }
    public bool ForceHTTPS { get; } = false;
    /// <summary>
    /// The explicit interface property always returns an empty array. It is separate from the
    /// public string array with the same name.
    /// </summary>
    BrariNo.AddressWithSubnet[] ISystemSettings.AdministrativeIP => new BrariNo.AddressWithSubnet[0];
    public bool DisableOutputCompression { get; } = false;
    internal SystemSettings() {
      Reload();
    }

    /// <summary>
    /// Replaces the three settable properties with new instances. Callers that hold the old
    /// instances keep the old values.
    /// </summary>
    public void Reload() {
      var settings=(ConfigSection)System.Configuration.ConfigurationManager.GetSection(A.g.bz(1158));
      // A connection string with Npgsql's "Host=" key selects PostgreSQL; any other, SQL Server.
      Database= new DatabaseSettings(settings.General.DBConnection, null, 0
                                  , dbType: settings.General.DBConnection.IndexOf("Host=", StringComparison.OrdinalIgnoreCase) >= 0 ? SupportedDBType.Postgres : SupportedDBType.MSSQL
                                  );
      // When the token is null or empty, the host, port, SSL and login settings are used.
      // Otherwise only the token is passed.
      SMTP = string.IsNullOrEmpty(settings.SMTP.Token)
                  ? new SMTPSettings(settings.SMTP.Host
                                     , settings.SMTP.Port
                                     , settings.SMTP.SSLValue
                                     , settings.SMTP.Login
                                     , settings.SMTP.Pass
                                     , settings.SMTP.From
                                     , false
                                     )
                  : new SMTPSettings(settings.SMTP.Token);
      // ProcessorCount fills both of the first two arguments. The Redis host set here is what the
      // dependency setup hands to its cache module.
      ResourceSettings = new ResourceSettings(settings.General.ProcessorCount
                                  , settings.General.ProcessorCount
                                  , 30
                                  , settings.General.RedisHost
                                  , settings.General.MulticastEndpoint
                                  , 180
                                  );
    }
  }
}
