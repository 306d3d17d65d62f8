/*
 * Maps the JSON returned by an OpenID login, plus its name part and its error shape, through
 * Newtonsoft property names. GetAuthType picks the login type from the provider string.
 */
using DBLayer;
using System.Globalization;

namespace Map.Extensions.Models
{
    public class OpenID_Model
    {
        [Newtonsoft.Json.JsonProperty("provider")]
        public string Provider { get; set; }

        [Newtonsoft.Json.JsonProperty("identity")]
        public string Identity { get; set; }

        [Newtonsoft.Json.JsonProperty("uid")]
        public string UID { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public OpenID_UserName UserName { get; set; }

        [Newtonsoft.Json.JsonProperty("email")]
        public string Email { get; set; }

        [Newtonsoft.Json.JsonProperty("photo")]
        public string PhotoUrl { get; set; }

        [Newtonsoft.Json.JsonProperty("dob")]
        public string Birthday { get; set; }

        [Newtonsoft.Json.JsonProperty("nickname")]
        public string NickName { get; set; }

        [Newtonsoft.Json.JsonProperty("gender")]
        public string Gender { get; set; }

        [Newtonsoft.Json.JsonProperty("language")]
        public string Language { get; set; }

        public UserAuthType GetAuthType()
        {
            // Provider must not be null, because ToLower is called on it directly. Lower-casing
            // with the invariant culture makes the host checks below case-insensitive.
            var p = Provider.ToLower(CultureInfo.InvariantCulture);
            return p.Contains("vk.com") ? UserAuthType.VK : p.Contains("google.com") ? UserAuthType.Google : (p.Contains("facebook.com") || p.Contains("fb.com")) ? UserAuthType.Facebook : (p.Contains("yandex.ru") || p.Contains("ya.ru")) ? UserAuthType.Yandex : UserAuthType.Normal;
        }
    }

    public class OpenID_UserName
    {
        [Newtonsoft.Json.JsonProperty("first_name")]
        public string FirstName { get; set; }

        [Newtonsoft.Json.JsonProperty("last_name")]
        public string LastName { get; set; }

        [Newtonsoft.Json.JsonProperty("full_name")]
        public string FullName { get; set; }
    }

    /// <summary>
    /// Holds the error type and message that are read instead of a user when the login fails.
    /// </summary>
    public class OpenID_Error
    {
        [Newtonsoft.Json.JsonProperty("error_type")]
        public string ErrorType { get; set; }

        [Newtonsoft.Json.JsonProperty("error_message")]
        public string ErrorMessage { get; set; }
    }
}
