using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>Operations over a stretch of a parameter's values that the level-change detection applies.</summary>
    internal static class cMethods
    {
        /// <summary>The smallest of the values (NaN when there are none).</summary>
        internal static double getMinElement(IEnumerable<double> values) => values.DefaultIfEmpty(double.NaN).Min();
    }
}
