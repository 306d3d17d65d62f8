/*
 * JSON contracts for server license information: a base license plus a list of per-device
 * licenses. Both share LicenseBase's number, dates, owner fields and device list, and each device
 * entry pairs a hardware serial with the channel it is allowed on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal
{
    public class ServerLicenseInfo
    {
        [JsonProperty("base_license")]
        public BaseLicense BaseLicense { get; set; }

        [JsonProperty("device_list_licenses")]
        public List<DevicesLicense> DevicesLicenses { get; set; }
    }

    public abstract class LicenseBase
    {
        [JsonProperty("number")]
        public int Number { get; set; }

        [JsonProperty("created")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime Created { get; set; }

        /// <summary>
        /// Nullable, so a missing or null valid_until deserializes to null rather than a default
        /// date.
        /// </summary>
        [JsonProperty("valid_until")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime? Expiration { get; set; }

        [JsonProperty("diler")]
        public string Dealer { get; set; }

        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }
        
        [JsonProperty("inn")]
        public string TaxpayerId { get; set; }

        [JsonProperty("devices")]
        public List<DeviceLicenseInfo> Devices { get; set; }
    }

    public class BaseLicense: LicenseBase
    {
        [JsonProperty("hardware_id_binding")]
        public bool BindedToHardwareId { get; set; }

        [JsonProperty("licensed_server_count")]
        public int ServersCount { get; set; }
    }

    public class DevicesLicense : LicenseBase
    {
    }

    public class DeviceLicenseInfo
    {
        [JsonProperty("hard_serial")]
        public int SerialNumber { get; set; }

        [JsonProperty("allowed_channel")]
        public DeviceLicenseChannel AllowedChannel { get; set; }
    }

    /// <summary>
    /// Unknown is first, so it is the default for an AllowedChannel that is never set; the
    /// EnumMember strings apply with serializers that honor that attribute, such as Newtonsoft's
    /// StringEnumConverter.
    /// </summary>
    public enum DeviceLicenseChannel
    {
        [EnumMember(Value = "unknown")]
        Unknown,
        [EnumMember(Value = "wifi")]
        WiFi,
        [EnumMember(Value = "redirect")]
        Redirect,
        [EnumMember(Value = "any")]
        Any
    }
}
