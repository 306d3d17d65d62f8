using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Map service keys. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamKeys
    {
        public string Google { get; }
        public string Yandex { get; }

        public SystemParamKeys(Dictionary<SysParamType, string> o)
        {
            Google = o.TryGetValue(SysParamType.GoogleKeyHybrid, out var google) ? google : "";
            Yandex = o.TryGetValue(SysParamType.YandexKey, out var yandex) ? yandex : "";
        }
    }
}
