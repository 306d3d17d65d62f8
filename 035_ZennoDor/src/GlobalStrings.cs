// Stand-in for the reader of the named texts that the exporters read (GlobalStrings.KMLdata) and whose table is not in
// the code: each returns a placeholder made from its name (as Strings does), never the text itself.
internal static class GlobalStrings
{
    public static string KMLdata => "s" + nameof(KMLdata);
}
