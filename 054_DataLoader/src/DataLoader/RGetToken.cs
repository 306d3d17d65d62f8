/*
 * Maps the access_token, expires_in and refresh_token fields; ToString shows the access token and
 * expiry but not the refresh token.
 */
using Newtonsoft.Json;

namespace DataLoader
{
  public class RGetToken
  {
    [JsonProperty("access_token")]
    public string Token { get; set; }
    [JsonProperty("expires_in")]
    public int Expires { get; set; }
    [JsonProperty("refresh_token")]
    public string RefreshToken { get; set; }

    public override string ToString()
    {
      return Token + ": Expires=" + Expires;
    }
  }
}
