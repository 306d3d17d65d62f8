// Stand-in for the hidden string reader this assembly calls (its table is not in the code): it
// returns a placeholder made from the string's number, e.g. "s14300". It decodes nothing.
internal static class ResourceText
{
	internal static string GetString(int id) => "s" + id;
}
