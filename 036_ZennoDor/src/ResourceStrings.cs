// Stand-in for the hidden string reader this assembly calls (its table is not in the code): it returns a
// placeholder made from the string's number, e.g. "s58766", whatever the first (encoded) argument. It decodes nothing.
internal static class ResourceStrings
{
	internal static string DecryptString(string encoded, int id) => "s" + id;

	internal static string Decrypt(string encoded, int id) => "s" + id;
}
