/*
 * Holds a car's name, a Serial taken from its IDDEV, and the icon, group and VRN given by the
 * caller, in read-only fields visible only inside the assembly.
 */
using DBLayer;
using Map.Extensions.Builders;

namespace Map.Extensions.Models
{
    public class TempCarItem
    {
        internal readonly string Name;
        internal readonly int Serial;
        internal readonly string Icon;
        internal readonly string Group;
        internal readonly string VRN;

        public TempCarItem(DBCar p, string icon, string group, string vrn)
        {
            Name = p.Name;
            Serial = p.IDDEV;
            Icon = icon;
            Group = group;
            VRN = vrn;
        }
    }
}
