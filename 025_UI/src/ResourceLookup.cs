/// <summary>
/// Stand-in for this assembly's string reader, whose table is not in the code: ku returns a
/// placeholder made from the string's number ("s21432"), never the text.
/// </summary>
internal static class ResourceLookup
{
    internal static string ku(int id) => "s" + id;
}
