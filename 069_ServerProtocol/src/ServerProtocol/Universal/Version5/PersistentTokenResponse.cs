/*
 * Holds a token reply: Result is read from JSON "result" and Token from "access_token".
 */
using Newtonsoft.Json;

namespace ServerProtocol.Universal.Version5
{
  internal class PersistentTokenResponse
  {
    [JsonProperty("result")]
    public PersistentTokenResult Result { get; set; }
    
    [JsonProperty("access_token")]
    public string Token { get; set; }
  }
}
