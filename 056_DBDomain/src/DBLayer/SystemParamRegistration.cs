using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Self-registration, allowed when AllowRegistrations is set. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamRegistration
    {
        public bool Enabled { get; }

        public SystemParamRegistration(Dictionary<SysParamType, string> o)
        {
            Enabled = number(o, SysParamType.AllowRegistrations) > 0;
        }

        /// <summary>
        /// The value as a number; 0 when missing or not a number.
        /// </summary>
        private static int number(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) && int.TryParse(s, out var n) ? n : 0;
    }
}
