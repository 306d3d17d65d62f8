class ResourceLookup
{
    internal bool IsEnabled;
    internal string Text = string.Empty;
    internal int Position;
    internal int Length;
    internal bool IsValid;

    // The map view reads the lookup's text, whether it has one, and whether it is enabled under these names.
    internal string DetailsText => Text;
    internal bool HasDetails => IsValid;
    internal bool IsReady => IsEnabled;

    /// <summary>
    /// Only the flag is set: Text starts empty, numbers zero, IsValid false.
    /// </summary>
    internal ResourceLookup(bool isEnabled)
    {
        IsEnabled = isEnabled;
    }
}
