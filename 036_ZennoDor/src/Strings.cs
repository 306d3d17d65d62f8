// Stand-in for the localized texts this assembly reads by name (their table is not in the code): each returns the
// placeholder made from its name, as 035's copy does.
internal static class Strings
{
	public static string Get(string id) => "s" + id.TrimStart('#');

	public static string SN => Get(nameof(SN));
	public static string SNS => Get(nameof(SNS));
	public static string NB => Get(nameof(NB));
}
