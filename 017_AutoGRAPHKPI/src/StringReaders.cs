// Stand-in for the hidden string reader this assembly calls (its table is not in the code): returns
// a placeholder made from the string's number, e.g. "s59". It decodes nothing.
internal static class StringResources
{
	internal static string cr(int id) => "s" + id;
}
