namespace ServerProtocol.Universal.Version5
{
  using System;
  using Newtonsoft.Json;

  /// <summary>
  /// Отображает информацию о сервере.
  /// </summary>
  internal class ServerInfoV5
  {
    /// <summary>
    /// Версия сервера.
    /// </summary>
    [JsonProperty(PropertyName = "version")]
    public Version Version
    {
      get;
      set;
    }

    /// <summary>
    /// Время работы сервера (в секундах).
    /// </summary>
    [JsonProperty(PropertyName = "uptime")]
    public int UptimeSeconds
    {
      get;
      set;
    }

    /// <summary>
    /// Время работы сервера.
    /// </summary>
    [JsonIgnore]
    public TimeSpan Uptime
    {
      // Whole seconds only; 90 gives 00:01:30.
      get => new TimeSpan(0, 0, this.UptimeSeconds);

      // The cast drops fractions, so 1.9 seconds is stored as 1, and a span over int.MaxValue
      // seconds does not fit.
      set => this.UptimeSeconds = (int)value.TotalSeconds;
    }
    
    /// <summary>
    /// Серийный номер ключа защиты сервера.
    /// </summary>
    [JsonProperty(PropertyName = "license_number")]
    public int LicenseNumber
    {
      get;
      set;
    }
  }
}
