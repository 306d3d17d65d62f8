using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// The Loginza sign-in settings. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamLoginza
    {
        public SystemParamLoginza(Dictionary<SysParamType, string> o)
        {
        }
    }
}
