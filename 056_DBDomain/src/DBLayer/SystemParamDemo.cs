using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Demo login on the sign-in page, shown when ShowDemoLogin is set. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamDemo
    {
        public bool Enabled { get; }
        public string Login { get; }
        public string Password { get; }

        public SystemParamDemo(Dictionary<SysParamType, string> o)
        {
            Enabled = number(o, SysParamType.ShowDemoLogin) > 0;
            Login = o.TryGetValue(SysParamType.DemoLogin, out var l) ? l : "";
            Password = o.TryGetValue(SysParamType.DemoPassword, out var pw) ? pw : "";
        }

        /// <summary>
        /// The value as a number; 0 when missing or not a number.
        /// </summary>
        private static int number(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) && int.TryParse(s, out var n) ? n : 0;
    }
}
