namespace TeltaTix.UI
{
    /// <summary>
    /// States of a device node while new files are checked; Waiting is the default.
    /// </summary>
    public enum ENodeState
    {
        Waiting,
        HasNewFiles,
        NoNewFiles
    }
}
