/// <summary>
/// One glyph of GraphicsHelper: the point paths it is drawn from.
/// </summary>
internal class EntryHolder
{
    internal PointPath[] Entries;

    internal EntryHolder(PointPath[] entries)
    {
        Entries = entries;
    }
}
