namespace GarraTix
{
    /// <summary>
    /// Kind of a tree node; the data layer stores it in the Type column of the organisation's
    /// trees: 0 a group, 1 an element (the migrations write both numbers).
    /// </summary>
    public enum GroupNodeType
    {
        Group = 0,
        OrganizationTreeGroup = 0,
        Node = 1,
        ITEM = 1,
        OrganizationTreeElement = 1
    }
}
