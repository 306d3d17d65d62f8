using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Extenders
{
    public static partial class GlobalSettingsExtenders
    {
        /// <summary>
        /// A name for a new element under the parent: the kind's name with the first number that no other node
        /// under the parent bears ("Geofence 1", "Geofence 2"...).
        /// </summary>
        static string getNewElementName(List<ElementNode> nodes, ElementNode parentNode, string nodeTypeName)
        {
            var names = new HashSet<string>(nodes.Where(n => n.Parent == parentNode).Select(n => n.Name));
            for (int i = 1; ; i++)
            {
                string name = nodeTypeName + " " + i;
                if (!names.Contains(name))
                    return name;
            }
        }
    }
}
