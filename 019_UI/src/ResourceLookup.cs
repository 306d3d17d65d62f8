class ResourceLookup
{
    internal bool IsEnabled;
    internal string Text = string.Empty;
    internal int Position;
    internal int Length;
    internal bool IsValid;

    /// <summary>
    /// Only the flag is set: Text starts empty, numbers zero, IsValid false.
    /// </summary>
    internal ResourceLookup(bool isEnabled)
    {
        IsEnabled = isEnabled;
    }
}
