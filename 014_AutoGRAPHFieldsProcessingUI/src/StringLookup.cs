/// <summary>
/// Stand-in for this assembly's string reader, whose table is not in the code: GetString returns a
/// placeholder made from the string's number ("s24121"), never the text.
/// </summary>
internal static class StringLookup
{
    internal static string GetString(int id) => "s" + id;
}
