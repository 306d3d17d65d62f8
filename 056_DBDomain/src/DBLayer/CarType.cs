using GarraTix;

namespace DBLayer
{
    /// <summary>
    /// Names the callers use for the Type of a vehicle row in "Cars" (as opposed to a group): all
    /// are the element kind, 1.
    /// </summary>
    public static class CarType
    {
        public const GroupNodeType Device = GroupNodeType.Node;
        public const GroupNodeType Unit = GroupNodeType.Node;
        public const GroupNodeType Regular = GroupNodeType.Node;
        public const GroupNodeType AUTO = GroupNodeType.Node;
        public const GroupNodeType Car_Gate = GroupNodeType.Node;
    }
}
