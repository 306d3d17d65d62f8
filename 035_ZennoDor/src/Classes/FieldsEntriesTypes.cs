using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Classes
{
    /// <summary>
    /// What the outside names a compiled expression reads are: for each name (in the order read, once),
    /// 1 for a value of another parameter or class (one of the usings), 0 for a field of the entry itself.
    /// </summary>
    internal static class FieldsEntriesTypes
    {
        internal static List<int> GetTypes(List<string> names, HashSet<string> usings)
        {
            return names.Distinct().Select(name => usings.Contains(name) ? 1 : 0).ToList();
        }

        /// <summary>True when the expression reads outside values, which must be prepared before it runs.</summary>
        internal static bool GetPrepared(List<string> names)
        {
            return names.Count > 0;
        }
    }
}
