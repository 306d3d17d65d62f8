/*
 * Models a camera shot listing: for each device ("virtual_id"), a result status, a shot location
 * string and the list of shots.
 */
using Newtonsoft.Json;

namespace DataLoader
{
  public class RPhotoResult
  {
    [JsonProperty("objects")]
    public RDevicePhotos[] Objects { get; set; }

    public override string ToString()
    {
      return "Objects=" + (Objects != null ? Objects.Length.ToString() : "NULL");
    }
  }

  public class RDevicePhotos
  {
    [JsonProperty("virtual_id")]
    public int ID { get; set; }
    [JsonProperty("result")]
    public string Result { get; set; }
    [JsonProperty("shots")]
    public RDevicePhoto[] Photos { get; set; }
    [JsonProperty("shot_location")]
    public string ShotLocation { get; set; }

    public override string ToString()
    {
      // The shot count is labelled "Files" in this summary.
      return "ID=" + ID + ", Files=" + (Photos != null ? Photos.Length.ToString() : "NULL");
    }
  }

  public class RDevicePhoto
  {
    /// <summary>
    /// Only DT has an explicit JSON name; the other properties bind by property name, which
    /// Newtonsoft.Json matches case-insensitively when reading.
    /// </summary>
    public int DisplaySerial { get; set; }
    public int CameraAddress { get; set; }
    public int PhotoID { get; set; }
    public int Length { get; set; }
    [JsonProperty("shot_date")]
    public System.DateTimeOffset DT { get; set; }
    public int ProgressPercent { get; set; }
    public string Status { get; set; }
    
    public override string ToString()
    {
      // CameraAddress, ProgressPercent and Status are not included in this summary.
      return "DisplaySerial=" + DisplaySerial + ", Length=" + Length + ", PhotoID=" + PhotoID + ", DT=" + DT.ToString();
    }
  }
}
