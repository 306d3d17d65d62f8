namespace GarraTix
{
    /// <summary>
    /// Kind of a tree node; the data layer stores it in the Type column of the organisation's
    /// trees: 0 a group, 1 an element.
    /// </summary>
    public enum GroupNodeType
    {
        OrganizationTreeGroup = 0,
        OrganizationTreeElement = 1
    }
}
