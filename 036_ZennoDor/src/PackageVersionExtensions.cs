using ZennoDor.UI.Classes.AutoUpdater;

static class PackageVersionExtensions
{
    /// <summary>
    /// Сравниваем версию полученного с сервера пакета
    /// с версией локального пакета
    /// </summary>
    internal static bool IsNewerThan(this VersionApplicationPackage thisVersion, VersionApplicationPackage compareWithVersion)
    {
        if (compareWithVersion == null)
            return false;
        if (thisVersion == null)
            return true;

        return System.Version.Parse(thisVersion.Version).CompareTo(System.Version.Parse(compareWithVersion.Version)) > 0;
    }
}
