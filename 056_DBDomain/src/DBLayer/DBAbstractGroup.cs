using GarraTix;

namespace DBLayer
{
    /// <summary>
    /// Kinds of rows in the organisation's trees, by the names the organisation queries use.
    /// </summary>
    public static class DBAbstractGroup
    {
        public static class eType
        {
            public const GroupNodeType Group = GroupNodeType.Group;
            public const GroupNodeType Item = GroupNodeType.ITEM;
        }
    }
}
