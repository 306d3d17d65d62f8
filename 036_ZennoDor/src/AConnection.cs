/*
 * Picks an update source from the form of a location string and gives all sources a shared base
 * for reporting progress. Create inspects the string and returns an HTTP, remote or local source,
 * each carrying the caller's stop event, or null when nothing matches. Subclasses read the version
 * description, then process and install packages, reporting through the three events. Installation
 * returns a PackageUpdateResult that bundles the packages, a mandatory flag and any error.
 */
using GarraTix;
using ZennoDor.UI.Classes.AutoUpdater;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;

internal delegate bool PackageValidatingHandler(ZennoDor.UI.Classes.AutoUpdater.VersionApplicationPackage package, int copiedCount, int allCount, int allPercent);
internal delegate void FinishedHandler();
internal delegate void CompletedHandler(bool correctly, Exception exception);

internal abstract class UpdaterBase
{
    protected string DataFileName = "VersionApplication.xml";
    /// <summary>
    /// Built once per instance for VersionApplication, so subclasses can reuse it when reading or
    /// writing the version data file.
    /// </summary>
    protected readonly XmlSerializer VersionSerializer = new XmlSerializer(typeof(VersionApplication));

    internal event PackageValidatingHandler PackageValidating;
    internal event FinishedHandler Finished;
    internal event CompletedHandler Completed;
    protected string ApplicationPath;
    protected readonly IZennoDor Shell;
    internal System.Threading.ManualResetEvent StopEvent;
    internal System.Exception Error;

    public static UpdaterBase Create(string URL, IZennoDor AG, System.Threading.ManualResetEvent newEvent)
    {
        if (URL.StartsWith("http", StringComparison.InvariantCultureIgnoreCase))
        {
            return new AutoUpdateSource(URL, AG) { StopEvent = newEvent };
        }
        else if (URL.StartsWith("net.tcp", StringComparison.InvariantCultureIgnoreCase)
            || URL.StartsWith(ResourceStrings.DecryptString("", 59774), StringComparison.InvariantCultureIgnoreCase))
        {
            return new RemoteUpdateSource(URL, AG) { StopEvent = newEvent };
        }
        else if (new System.Text.RegularExpressions.Regex("\\\\{2}.|\\\\{2}.|.\\:/]").IsMatch(URL) || URL.StartsWith(@"\\"))
        {
            // Unlike the other two sources, the local source is built without the shell.
            return new LocalUpdateSource(URL) { StopEvent = newEvent };
        }

        return null;
    }


    protected UpdaterBase(string URL, IZennoDor AG)
    {
        ApplicationPath = URL;
        Shell = AG;
    }
    /// <summary>
    /// With no subscriber, validation passes by default. With several subscribers, the value
    /// returned is that of the last handler invoked.
    /// </summary>
    protected bool RaisePackageValidating(VersionApplicationPackage Package, int CounteCopy, int allCount, int allPercent)
    {
        return PackageValidating == null ? true : PackageValidating(Package, CounteCopy, allCount, allPercent);
    }
    protected void RaiseFinished()
    {
        if (Finished != null)
            Finished();
    }
    protected void RaiseCompleted(bool Correctly, Exception exp)
    {
        if (Completed != null)
            Completed(Correctly, exp);
    }
    internal abstract VersionApplication LoadVersion();
    internal abstract void ProcessPackages(VersionApplicationPackage[] CPackage);
    internal abstract PackageUpdateResult InstallPackages(VersionApplicationPackage[] CPackage);
    internal bool IsRunning { get; set; }
}
/// <summary>
/// Read-only result of InstallPackages. Error stays null unless the caller supplies one.
/// </summary>
internal sealed class PackageUpdateResult
{

    internal readonly List<VersionApplicationPackage> Packages;
    internal readonly bool IsMandatory;
    internal readonly Exception Error;

    internal PackageUpdateResult(List<VersionApplicationPackage> fileNamePackage, bool isMandatory, Exception exception = null)
    {
        this.Packages = fileNamePackage;
        this.IsMandatory = isMandatory;
        this.Error = exception;
    }

}
