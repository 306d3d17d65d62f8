// Stand-in for the hidden string reader this assembly calls (its table is not in the code): it
// returns a placeholder made from the string's number, e.g. "s33467". It decodes nothing.
internal static class ResourceStrings
{
	internal static string LookupString(int id) => "s" + id;
}
