/// <summary>
/// Stand-in for this assembly's string reader, whose table is not in the code: Get returns a
/// placeholder made from the string's number ("s329"), never the text.
/// </summary>
internal static class StringTable
{
    internal static string Get(int id) => "s" + id;
}
