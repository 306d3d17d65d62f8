using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// The geocoder settings. Built from the SysParam rows (SysParamType to value).
    /// </summary>
    public class SystemParamGeoCoder
    {
        public SystemParamGeoCoder(Dictionary<SysParamType, string> o)
        {
        }
    }
}
