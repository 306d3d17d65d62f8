using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// Map tile cache settings. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamMap
    {
        public SystemParamMap(Dictionary<SysParamType, string> o)
        {
        }
    }
}
