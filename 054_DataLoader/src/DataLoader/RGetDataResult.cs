/*
 * These models describe a data download response. For each device, identified by "virtual_id",
 * there is a result status and a list of data files. Each file has a date, offset, size,
 * old-format flag and raw content. The ToString overrides summarise metadata only.
 */
using Newtonsoft.Json;
using System;

namespace DataLoader
{
  public class RGetDataResult
  {
    [JsonProperty("devices")]
    public RGetDataDevice[] Devices { get; set; }

    public override string ToString()
    {
      return "Devices=" + (Devices != null ? Devices.Length.ToString() : "NULL");
    }
  }

  public class RGetDataDevice
  {
    [JsonProperty("virtual_id")]
    public int ID { get; set; }
    [JsonProperty("result")]
    public string Result { get; set; }
    [JsonProperty("datafiles")]
    public RGetDataFile[] DataFiles { get; set; }

    public override string ToString()
    {
      return ID + ": Result=" + Result + ", DataFiles=" + (DataFiles != null ? DataFiles.Length.ToString() : " NULL");
    }
  }

  public class RGetDataFile
  {
    [JsonProperty("date")]
    public DateTimeOffset DT { get; set; }
    /// <summary>
    /// Offset and Length are int here, unlike RUserFile.Length, which is long.
    /// </summary>
    [JsonProperty("offset")]
    public int Offset { get; set; }
    [JsonProperty("result")]
    public string Result { get; set; }
    [JsonProperty("size")]
    public int Length { get; set; }
    [JsonProperty("old_bin_format")]
    public bool IsOldFormat { get; set; }
    /// <summary>
    /// Content arrives base64-encoded and is decoded to bytes; ToString leaves it out.
    /// </summary>
    [JsonProperty("content")]
    public byte[] Content { get; set; }

    public override string ToString()
    {
      return DT + ": Offset=" + Offset + ", Length=" + Length + ", IsOldFormat=" + IsOldFormat;
    }
  }
}
