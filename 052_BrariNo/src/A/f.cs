namespace A
{
    /// <summary>
    /// Stand-in for the hidden string reader this assembly calls (its table is not in the code):
    /// returns a placeholder made from the string's number, e.g. "s1409". It decodes nothing.
    /// </summary>
    internal static class f
    {
        internal static string fw(int id) => "s" + id;
    }
}
