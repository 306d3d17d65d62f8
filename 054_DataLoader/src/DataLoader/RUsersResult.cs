/*
 * Models a user listing: each entry has a name, an optional validity window and a schedule string.
 * Missing dates stay null.
 */
using Newtonsoft.Json;
using System;

namespace DataLoader
{
  public class RUsersResult
  {
    [JsonProperty("objects")]
    public RUser[] Objects { get; set; }
  }

  public class RUser
  {
    [JsonProperty("object_name")]
    public string ObjectName { get; set; }
    [JsonProperty("valid_from")]
    public DateTimeOffset? ValidFrom { get; set; }
    [JsonProperty("valid_to")]
    public DateTimeOffset? ValidTo { get; set; }
    [JsonProperty("schedule")]
    public string Schedule { get; set; }
  }
}
