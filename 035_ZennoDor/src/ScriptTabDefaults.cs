/// <summary>
/// Holds two shared static read-only strings: a default tab title and a file extension.
/// </summary>
static class ScriptTabDefaults
{
    public static readonly string DefaultTabTitle = "NewScript";
    public static readonly string DefaultTabExtension = ".ags";
}
