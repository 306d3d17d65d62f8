// Stand-in for the string readers whose tables are not in the code: each returns a
// placeholder made from the string's number, never the text itself.
internal static class wb
{
    public static string hab(string encoded, int id)
    {
        return "s" + id;
    }
}

internal static class ac
{
    public static string ulg(int id)
    {
        return "s" + id;
    }
}

namespace A
{
    internal static class ac
    {
        public static string ulg(int id)
        {
            return "s" + id;
        }
    }

    internal static class aa
    {
        public static string tl(int id)
        {
            return "s" + id;
        }
    }
}

internal static class yg
{
    public static string hwh(string encoded, int id)
    {
        return "s" + id;
    }
}

internal static class Strings
{
    public static string Get(string id)
    {
        return "s" + id.TrimStart('#');
    }
}
