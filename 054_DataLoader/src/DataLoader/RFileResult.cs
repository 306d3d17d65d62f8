/*
 * These Newtonsoft.Json models describe a file listing: an "objects" array whose entries are
 * either named objects (RUserFiles) or devices keyed by "virtual_id" (RDeviceFiles). Each entry
 * carries a "result" status string and its "files". The generic wrapper lets one response shape be
 * read with either entry type. The ToString overrides print counts, or NULL when an array was
 * absent.
 */
using Newtonsoft.Json;

namespace DataLoader
{
  public class RFileResult<T> where T : RUserDeviceFilesBase
  {
    [JsonProperty("objects")]
    public T[] Objects { get; set; }

    public override string ToString()
    {
      return "Objects=" + (Objects != null ? Objects.Length.ToString() : "NULL");
    }
  }

  /// <summary>
  /// Result is the raw status string; ToServerFlags maps its known values to flags.
  /// </summary>
  public abstract class RUserDeviceFilesBase
  {
    [JsonProperty("result")]
    public string Result { get; set; }
    [JsonProperty("files")]
    public RUserFile[] Files { get; set; }
  }

  public class RUserFiles : RUserDeviceFilesBase
  {
    [JsonProperty("object_name")]
    public string ObjectName { get; set; }

    public override string ToString()
    {
      return "ObjectName=" + ObjectName + ", Files=" + (Files != null ? Files.Length.ToString() : "NULL");
    }
  }

  public class RDeviceFiles : RUserDeviceFilesBase
  {
    [JsonProperty("virtual_id")]
    public int ID { get; set; }

    public override string ToString()
    {
      return "ID=" + ID + ", Files=" + (Files != null ? Files.Length.ToString() : "NULL");
    }
  }

  public class RUserFile
  {
    [JsonProperty("file_name")]
    public string FileName { get; set; }
    [JsonProperty("file_size")]
    public long Length { get; set; }
    [JsonProperty("file_date")]
    public System.DateTimeOffset DT { get; set; }
    [JsonProperty("file_hash")]
    public string Hash { get; set; }
    [JsonProperty("result")]
    public string Result { get; set; }
    [JsonProperty("inherited_name")]
    public string InheritedName { get; set; }
    [JsonProperty("inherited_type")]
    public RObjectType InheritedType { get; set; }
    /// <summary>
    /// Newtonsoft.Json reads a byte[] from a base64 string in the JSON.
    /// </summary>
    [JsonProperty("file_content")]
    public byte[] Content { get; set; }

    public override string ToString()
    {
      // The date prints day-first with a 24-hour clock, in the value's own offset, followed by the
      // inherited type and name.
      return FileName + ": Length=" + Length + ", DT=" + DT.ToString("dd.MM.yyyy HH:mm:ss") +
        " Inherited=" + InheritedType.ToString() + "/" + InheritedName;
    }
  }
}
