namespace JallaDex
{
    /// <summary>
    /// Stand-in for the module's string reader, whose table is not in the code: Tx returns a
    /// placeholder made from the string's number ("s9003"), never the text.
    /// </summary>
    internal sealed class MapLocalizer
    {
        internal string Tx(int id) => "s" + id;
    }
}
