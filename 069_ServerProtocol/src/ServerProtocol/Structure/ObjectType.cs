namespace ServerProtocol.Structure
{
    /// <summary>
    /// The values are not contiguous: Group is 32, not 2, so new members must not reuse 32.
    /// </summary>
    public enum ObjectType
    {
        User = 0,

        Organization = 1,

        Group = 32,

        // 036's rights panels name these kinds and no file gives their numbers: the object kinds take the next
        // free numbers after Organization, in the order the panel sorts them, each label after its kind; a
        // subgroup the next after Group
        Object = 2,

        ObjectLabel = 3,

        Device = 4,

        DeviceLabel = 5,

        Subgroup = 33,
    }
}
