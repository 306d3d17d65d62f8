using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// The router source and its key. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamGeoRouter
    {
        public string Key { get; }
        public int Type { get; }

        public SystemParamGeoRouter(Dictionary<SysParamType, string> o)
        {
            Key = o.TryGetValue(SysParamType.GeorouterKey, out var key) ? key : "";
            Type = number(o, SysParamType.GeorouterSource);
        }

        /// <summary>
        /// The value as a number; 0 when missing or not a number.
        /// </summary>
        private static int number(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) && int.TryParse(s, out var n) ? n : 0;
    }
}
