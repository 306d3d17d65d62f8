// Stand-in for this assembly's string reader A.g.kd (its table is not in the code): a placeholder made from the number.
namespace A
{
    internal static class g
    {
        internal static string kd(int n) => "s" + n;
    }
}
