using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Billing settings; Type is the billing kind, Disabled when unset. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamBilling
    {
        public BillingType Type { get; }

        /// <summary>The Windows domain the billing imports its users from (the WindowsDomainName row; null when not set).</summary>
        public string Domain { get; }

        public SystemParamBilling(Dictionary<SysParamType, string> o)
        {
            Type = (BillingType)number(o, SysParamType.BillingType);
            Domain = o.TryGetValue(SysParamType.WindowsDomainName, out var domain) ? domain : null;
        }

        /// <summary>
        /// The value as a number; 0 when missing or not a number.
        /// </summary>
        private static int number(Dictionary<SysParamType, string> o, SysParamType key) => o.TryGetValue(key, out var s) && int.TryParse(s, out var n) ? n : 0;
    }
}
