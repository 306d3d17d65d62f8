// Whether the internet map's tiles are written to the cache folder (the common settings' "write to disk", which the
// panel sets and the tile loader reads).
internal partial class BackgroundMapPanel
{
    internal static bool WriteToCache = true;
}
