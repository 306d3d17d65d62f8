// Stand-ins for the hidden string readers this assembly calls (their tables are not in the code):
// each returns a placeholder made from the string's number, e.g. "s23623". They decode nothing.
internal static class ResourceStrings
{
	internal static string GetString(int id) => "s" + id;
}

namespace A
{
	internal static class i
	{
		internal static string hf(int id) => "s" + id;
	}
}
