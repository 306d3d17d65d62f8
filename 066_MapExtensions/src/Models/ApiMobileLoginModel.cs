/*
 * JSON request bodies for the mobile API. The login body carries credentials, the UTC offset, a
 * car limit and a locale. Every other body derives from ApiMobileAuthenticatedModel, so it carries
 * a token beside its own fields. The JsonProperty attributes set the wire names, which often
 * differ from the C# names, so renaming a property is safe but changing an attribute string breaks
 * existing clients.
 */
using DBLayer;
using DBLayer.Interfaces;
using ImportExport;
using Newtonsoft.Json;
using NLog;
using ServerProtocol;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Map.Extensions.Models
{
    public class ApiMobileLoginModel
    {
        [JsonProperty("login")]
        public string Login { get; set; }

        [JsonProperty("pass")]
        public string Password { get; set; }

        [JsonProperty("utcoffset")]
        public int UTCOffset { get; set; }

        /// <summary>
        /// The client sends this as "carCount", but the code reads it as CarsLimit.
        /// </summary>
        [JsonProperty("carCount")]
        public int CarsLimit { get; set; }

        [JsonProperty("locale")]
        public string Locale { get; set; }

    }

    public class ApiMobileAuthenticatedModel
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }

    /// <summary>
    /// Asks for the children of one tree node. NodeType says how to read ID, and NoLastPosition and
    /// Stages are int flags set by the client.
    /// </summary>
    public class ApiMobileSubNodesModel : ApiMobileAuthenticatedModel
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("nodeType")]
        public JSTreeNodeType NodeType { get; set; }

        [JsonProperty("nolastpos")]
        public int NoLastPosition { get; set; }

        [JsonProperty("stages")]
        public int Stages { get; set; }
    }

    /// <summary>
    /// Requests data for one item (ID) between the start string SD and the end string ED; no date
    /// format is checked here.
    /// </summary>
    public class ApiMobileInfoModel : ApiMobileAuthenticatedModel
    {
        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("sd")]
        public string SD { get; set; }

        [JsonProperty("ed")]
        public string ED { get; set; }
    }

    /// <summary>
    /// Adds a stage name and a group flag to the ID, SD and ED range request.
    /// </summary>
    public class ApiMobileInfoStageModel : ApiMobileInfoModel
    {
        [JsonProperty("stageName")]
        public string StageName { get; set; }

        [JsonProperty("isGroup")]
        public bool IsGroup { get; set; }
    }

    public class ApiMobileFindModel : ApiMobileAuthenticatedModel
    {
        /// <summary>
        /// This body uses the key "idc" for ID, unlike the "id" key used by the other bodies.
        /// </summary>
        [JsonProperty("idc")]
        public int ID { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class ApiMobileLastInfoModel : ApiMobileAuthenticatedModel
    {
        [JsonProperty("id")]
        public int ID { get; set; }
    }

    /// <summary>
    /// Sends the new push token along with the previous one and the device ID.
    /// </summary>
    public class ApiMobileUpdateTokenModel : ApiMobileAuthenticatedModel
    {
        [JsonProperty("tokengcm")]
        public string TokenGCM { get; set; }

        [JsonProperty("tokengcmold")]
        public string TokenGCM_Old { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }
    }
}
