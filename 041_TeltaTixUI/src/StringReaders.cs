// Stand-in for the hidden string reader this assembly calls (its table is not in the code):
// it returns a placeholder made from the string's number, e.g. "s20488". It decodes nothing.
internal static class StringResources
{
	internal static string GetString(int id) => "s" + id;
}
