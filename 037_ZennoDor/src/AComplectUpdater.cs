/*
 * Builds update workers that read a version manifest, validate its packages and apply them, plus
 * the result type that validation returns. A static factory inspects the source string and returns
 * a matching worker with the shared completion signal attached. Subclasses fetch the
 * VersionApplication and validate and apply packages. They report progress, completion and errors
 * through three events that the base raises through protected helpers. Handlers should be attached
 * before work starts, because each raise reads the current handler field at that moment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using GarraTix;
using ZennoDor.UI.Classes.AutoUpdater;

internal abstract class UpdateWorkerBase
{
    protected string Location;
    protected readonly IZennoDor Shell;
    protected string DisplayName = ResourceStrings.Decrypt("", 61488);
    /// <summary>
    /// One serializer is created per worker and bound to VersionApplication, so subclasses can read
    /// manifest XML without building their own.
    /// </summary>
    protected readonly XmlSerializer VersionSerializer =
        new XmlSerializer(typeof(VersionApplication));
    /// <summary>
    /// CreateWorker assigns this through an object initializer, so it is set only after the
    /// constructor has run.
    /// </summary>
    internal ManualResetEvent CompletionSignal;
    internal Exception Failure;
    internal event PackageCheckHandler PackageCheck
    {
        // Reads the delegate, builds the combined one and swaps it in only if the field is
        // unchanged; it retries otherwise, so two subscribers added at once do not overwrite each
        // other. The other accessors follow the same pattern.
        add { var current = packageCheckHandler; PackageCheckHandler previous; do { previous = current; current = System.Threading.Interlocked.CompareExchange(ref packageCheckHandler, previous + value, previous); } while (current != previous); }
        remove { var current = packageCheckHandler; PackageCheckHandler previous; do { previous = current; current = System.Threading.Interlocked.CompareExchange(ref packageCheckHandler, previous - value, previous); } while (current != previous); }
    }
    internal event CompletedHandler Completed
    {
        add { var current = completedHandler; CompletedHandler previous; do { previous = current; current = System.Threading.Interlocked.CompareExchange(ref completedHandler, previous + value, previous); } while (current != previous); }
        remove { var current = completedHandler; CompletedHandler previous; do { previous = current; current = System.Threading.Interlocked.CompareExchange(ref completedHandler, previous - value, previous); } while (current != previous); }
    }
    internal event ErrorHandler Failed
    {
        add { var current = failedHandler; ErrorHandler previous; do { previous = current; current = System.Threading.Interlocked.CompareExchange(ref failedHandler, previous + value, previous); } while (current != previous); }
        remove { var current = failedHandler; ErrorHandler previous; do { previous = current; current = System.Threading.Interlocked.CompareExchange(ref failedHandler, previous - value, previous); } while (current != previous); }
    }
    private PackageCheckHandler packageCheckHandler;
    private CompletedHandler completedHandler;
    private ErrorHandler failedHandler;
    /// <summary>
    /// A plain flag with no lock or volatile access; it only stores what callers set.
    /// </summary>
    internal bool IsStopRequested { get { return isStopRequested; } set { isStopRequested = value; } }
    private bool isStopRequested;
    public static UpdateWorkerBase CreateWorker(
        string source, IZennoDor shell, ManualResetEvent completionSignal)
    {
        // The checks run in order and the first match wins. The first three prefixes ignore case
        // under the invariant culture, while the fourth uses the default case-sensitive,
        // culture-aware comparison. The regex is tried last, and both of the last two routes
        // produce a LocalUpdateSource. A null source throws when StartsWith is called.
        if (source.StartsWith(ResourceStrings.Decrypt("", 59315), true,
                CultureInfo.InvariantCulture))
            return new VersionApplicationLoader(source, shell) { CompletionSignal = completionSignal };
        else
        if (source.StartsWith(ResourceStrings.Decrypt("", 58168), true,
                CultureInfo.InvariantCulture)
                || source.StartsWith(ResourceStrings.Decrypt("", 57490), true,
                CultureInfo.InvariantCulture))
            return new PackageDownloader(source, shell) { CompletionSignal = completionSignal };
        else
            if (source.StartsWith(ResourceStrings.Decrypt("", 60663)))
            return new LocalUpdateSource(source) { CompletionSignal = completionSignal };
        else
        if (new Regex(ResourceStrings.Decrypt("", 63076),
            RegexOptions.None).IsMatch(source))
            return new LocalUpdateSource(source) { CompletionSignal = completionSignal };
        // No pattern matched, so callers must handle a null worker.
        return null;
    }

    protected UpdateWorkerBase(string location, IZennoDor shell)
    {
        Location = location;
        Shell = shell;
    }

    internal abstract VersionApplication GetVersionApplication();
    internal abstract void ApplyPackages(
        VersionApplicationPackage[] packages);
    internal abstract PackageValidationResult ValidatePackages(
        VersionApplicationPackage[] packages);
    /// <summary>
    /// With no subscriber this returns true, so package checking goes on by default; otherwise the
    /// handler's boolean result is passed back to the calling subclass.
    /// </summary>
    protected bool RaisePackageCheck(VersionApplicationPackage package,
        int index, int count, int progress)
    { return packageCheckHandler == null || packageCheckHandler(package, index, count, progress); }
    protected void RaiseCompleted() { if (completedHandler != null) completedHandler(); }
    protected void RaiseFailed(bool isFatal, Exception error)
    { if (failedHandler != null) failedHandler(isFatal, error); }
}

/// <summary>
/// Pairs the packages found during validation with a validity flag and an optional error, which
/// defaults to null when validation does not supply one.
/// </summary>
internal sealed class PackageValidationResult
{
    internal readonly
        List<VersionApplicationPackage> Packages;
    internal readonly bool IsValid;
    internal readonly Exception Error;

    internal PackageValidationResult(
        List<VersionApplicationPackage> packages,
        bool isValid, Exception error = null)
    {
        Packages = packages;
        IsValid = isValid;
        Error = error;
    }
}
