/// <summary>
/// The names of the update packages that the updater always fetches (052 UpdaterConsts.FixedPackages). Their text is
/// hidden behind 052's string reader; the constants hold the placeholders that reader gives for the same numbers, so
/// the package names compare equal.
/// </summary>
internal static class AGGlobal
{
	internal static class Original
	{
		internal const string UpdaterName = "s1578";

		internal static class AGUpdater
		{
			internal const string FileName = "s1512";
		}

		internal static class DxUpdater
		{
			internal const string FileName = "s1541";
		}
	}
}
