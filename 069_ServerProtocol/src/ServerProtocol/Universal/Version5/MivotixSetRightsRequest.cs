/*
 * Extends MivotixObject with a rights array serialized under the JSON key "rights".
 */
using Newtonsoft.Json;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5
{
  internal class MivotixSetRightsRequest : MivotixObject
  {
    [JsonProperty("rights")]
    public UserRight[] Rights { get; set; }
  }
}
