/*
 * Models a list of objects, each with a name, optional domain, enabled flag, object type and
 * owner.
 */
using Newtonsoft.Json;

namespace DataLoader
{
  public class RObjectResult
  {
    [JsonProperty("objects")]
    public RObjectInfo[] Objects { get; set; }
  }

  public class RObjectInfo
  {
    [JsonProperty("object_name")]
    public string Name { get; set; }
    [JsonProperty("object_domain")]
    public string Domain { get; set; }
    [JsonProperty("enabled")]
    public bool Enabled { get; set; }
    [JsonProperty("object_type")]
    public RObjectType Type { get; set; }
    [JsonProperty("owner_name")]
    public string OwnerName { get; set; }

    public override string ToString()
    {
      // Domain appears only when non-empty, and ", Disabled" only when Enabled is false, e.g. name
      // "a", domain "d", disabled gives "a [Domain=d], Disabled, " plus the type.
      return Name + (string.IsNullOrEmpty(Domain) ? "" : (" [Domain=" + Domain + "]")) +
        (Enabled ? "" : ", Disabled") + ", " + Type.ToString();
    }
  }
}
