/*
 * Defines the JSON shapes of an authentication reply, with an operation result under "result" and
 * a token under "access_token", and of a user rights holder whose "rights" key maps to a UserRight
 * array.
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace

namespace ServerClient
{
    class AuthResponse
    {
        [JsonProperty("result")]
        public OperationResult Result { get; set; }
        [JsonProperty("access_token")]
        public string Token { get; set; }
    }
    ////////////////////////////////////////////////////////////////////////////
    // ReSharper disable once InconsistentNaming
    class UserRightsInfo : MivotixObject
    {
        /// <summary>
        /// Null until set; the property returns this same array reference.
        /// </summary>
        private UserRight[] _rights;
        //////////////////////////////////////////////////////////////////////
        [JsonProperty("rights")]
        public UserRight[] Rights
        {
            get { return _rights; }
            set { _rights = value; }
        }
    }
}
