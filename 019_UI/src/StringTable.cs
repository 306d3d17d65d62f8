/// <summary>
/// Stand-in for this assembly's string reader, whose table is not in the code: Lookup returns a
/// placeholder made from the string's number ("s18159"), never the text.
/// </summary>
internal static class StringTable
{
    internal static string Lookup(int id) => "s" + id;
}
