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
    }
}
