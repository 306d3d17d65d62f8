/*
 * Models a rights listing: for each object name, a set of rights. Each right has a display name, a
 * right_id read into RRightType, an on/off state, and the name and type it was inherited from.
 */
using Newtonsoft.Json;

namespace DataLoader
{
  public class RRightResult
  {
    [JsonProperty("objects")]
    public RRightUser[] Objects { get; set; }

    public override string ToString()
    {
      return "Objects: " + (Objects != null ? Objects.Length.ToString() : "NULL");
    }
  }

  public class RRightUser
  {
    [JsonProperty("object_name")]
    public string ObjectName { get; set; }
    [JsonProperty("rights")]
    public RRight[] Rights { get; set; }

    public override string ToString()
    {
      return ObjectName + ": " + (Rights != null ? Rights.Length.ToString() : "NULL");
    }
  }

  public class RRight
  {
    [JsonProperty("right_name")]
    public string Name { get; set; }
    [JsonProperty("right_id")]
    public RRightType Type { get; set; }
    [JsonProperty("right_state")]
    public bool State { get; set; }
    [JsonProperty("inherited_name")]
    public string InheritedName { get; set; }
    /// <summary>
    /// InheritedType is a plain int here, whereas RUserFile and RUserApiDevice read the same field
    /// as RObjectType, so ToString prints a number instead of an enum name.
    /// </summary>
    [JsonProperty("inherited_type")]
    public int InheritedType { get; set; }

    public override string ToString()
    {
      return Type.ToString() + ": " + State + ", Inherited=" + InheritedType.ToString() + "/" + InheritedName;
    }
  }
}
