/*
 * RUserApi carries query parameters: an optional object type, an object name and a recursion flag.
 * It can only be built inside the assembly, through its internal constructor.
 * RUserApiDevicesResult reads back, for each object name, its devices. Each device has a virtual
 * id, a billing state and the name and type of the object it was inherited from. The ToString
 * overrides report counts, or NULL for absent arrays.
 */
using Newtonsoft.Json;

namespace DataLoader
{
  public class RUserApi
  {
    [JsonProperty("object_type")]
    public RObjectType? ObjectType { get; set; }
    [JsonProperty("object_name")]
    public string ObjectName { get; set; }
    [JsonProperty("recursive")]
    public bool Recursive { get; set; }

    /// <summary>
    /// recursive is false when the caller omits it.
    /// </summary>
    internal RUserApi(RObjectType? objectType, string objectName, bool recursive = false)
    {
      ObjectType = objectType;
      ObjectName = objectName;
      Recursive = recursive;
    }
  }

  public class RUserApiDevicesResult
  {
    [JsonProperty("objects")]
    public RUserApiDevices[] Objects { get; set; }

    public override string ToString()
    {
      return "Objects=" + (Objects != null ? Objects.Length.ToString() : "NULL");
    }
  }

  public class RUserApiDevices
  {
    [JsonProperty("object_name")]
    public string ObjectName { get; set; }
    [JsonProperty("devices")]
    public RUserApiDevice[] Devices { get; set; }

    public override string ToString()
    {
      return "ObjectName=" + ObjectName + ", Devices=" + (Devices != null ? Devices.Length.ToString() : "NULL");
    }
  }

  public class RUserApiDevice
  {
    [JsonProperty("virtual_id")]
    public int ID { get; set; }
    [JsonProperty("billing_state")]
    public bool BillingState { get; set; }
    [JsonProperty("inherited_name")]
    public string InheritedName { get; set; }
    [JsonProperty("inherited_type")]
    public RObjectType InheritedType { get; set; }

    public override string ToString()
    {
      return ID + ": BillingState=" + BillingState + ", Inherited=" + InheritedType.ToString() + "/" + InheritedName;
    }
  }
}
