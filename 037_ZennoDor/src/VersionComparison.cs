/*
 * Orders packages by System.Version, so "1.10" ranks above "1.9"; a null destination gives false
 * and a null source gives true.
 */
using System;
using ZennoDor.UI.Classes.AutoUpdater;

internal static class VersionComparison
{
    internal static bool IsNewerThan(this VersionApplicationPackage source, VersionApplicationPackage destination)
    {
        if (destination == null)
        {
            return false;
        }
        return source == null || Version.Parse(source.Version).CompareTo(Version.Parse(destination.Version)) > 0;
    }
}
