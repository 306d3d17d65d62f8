// Stand-in for the hidden string reader this assembly calls (its table is not in the code): returns
// a placeholder made from the string's number, e.g. "s21432". It decodes nothing.
internal static class ResourceLookup
{
	internal static string ku(int id) => "s" + id;
}
