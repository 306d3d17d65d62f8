// Stand-in for the hidden string reader this assembly calls (its table is not in the code): returns
// a placeholder made from the string's number, e.g. "s25117". It decodes nothing.
internal static class ResourceStrings
{
	internal static string GetString(int id) => "s" + id;

	internal static string qu(int id) => "s" + id;
}

internal static class h
{
	internal static string dz(int id) => "s" + id;
}
