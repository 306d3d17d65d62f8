// Stand-in for the hidden string reader this assembly calls (its table is not in the code): returns
// a placeholder made from the string's number, e.g. "s3451". It decodes nothing.
namespace A
{
    internal static class f
    {
        internal static string gw(int id) => "s" + id;
    }
}
