using Newtonsoft.Json;
using System;

namespace Map.Extensions.Builders
{
  /// <summary>
  /// One user selection to paste, received as JSON.
  /// </summary>
  public class PasteParameterItem
  {
    /// <summary>
    /// Name of parameter or profile
    /// </summary>
    [JsonProperty("name")]
    public string Name { get; set; }
    /// <summary>
    /// 1=NUMBER
    /// 4=BOOL
    /// 8=ENUM
    /// </summary>
    [JsonProperty("type")]
    public int Type { get; set; }
    /// <summary>
    /// Is this profile, or just params
    /// </summary>
    [JsonProperty("isGroup")]
    public bool IsGroup { get; set; }
  }
}
