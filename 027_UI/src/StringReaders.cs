// Stand-in for the string reader whose table is not in the code: it returns a placeholder made
// from the string's number, never the text itself.
internal static class LocalizedStrings
{
    public static string GetString(int id)
    {
        return "s" + id;
    }
}
