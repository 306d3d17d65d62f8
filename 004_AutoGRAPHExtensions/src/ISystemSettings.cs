/*
 * Read-only view of application configuration: database, cache, proxy, SMTP, branding, map,
 * resource, template and history-trimming settings, plus locale, geocoder and georouter URLs,
 * license folder and administrative IP subnets. Reload is the only member that is not a getter, so
 * values read before it runs may differ afterwards.
 */
using DBLayer;
using System;
using System.Globalization;
namespace AutoGRAPH.Extensions {
    public interface ISystemSettings {
        DatabaseSettings Database { get; }
        CacheDataSettings CacheData { get; }
        ProxySettings Proxy { get; }
        SMTPSettings SMTP { get; }
        BrandingSettings Branding { get; }
        CustomMapSettings MapSettings { get; }
        ResourceSettings ResourceSettings { get; }
        TemplateSettings TemplateSettings { get; }
        TrimHistorySettings TrimHistory { get; }
        ConvertFlags Convert { get; }
        bool ForceHTTPS { get; }
        CultureInfo DefaultLocale { get; }
        string LicenseDir { get; }
        string GeocoderUrl { get; }
        string GeorouterUrl { get; }
        BrariNo.AddressWithSubnet[] AdministrativeIP { get; }
        bool DisableOutputCompression { get; }
        void Reload();
    }
}
