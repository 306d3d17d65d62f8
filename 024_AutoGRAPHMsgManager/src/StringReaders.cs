// Stand-in for the hidden string reader this assembly calls (its table is not in the code): returns
// a placeholder made from the string's number, e.g. "s1763". It decodes nothing.
internal static class A
{
	internal static class h
	{
		internal static string fi(int id) => "s" + id;
	}
}
