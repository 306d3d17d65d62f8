/*
 * Adapts the base scheme storage to an older layout. Scheme files are found by treating the given
 * mask as a folder and searching it for ".agSchm" files. Each loaded scheme is rooted in "Schemes"
 * and "Desktops" subfolders of the generator's directories and is marked with NewFormat false.
 */
using System.Collections.Generic;
using System.IO;
using GarraTix;
using ZennoDor;
using ZennoDor.UI.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using ILogger = NLog.ILogger;

internal class LegacySchemeStorage : OldSchemeStorage
{
    /// <summary>
    /// Subfolder names that GetAgScheme appends to the generator's scheme and desktop directories.
    /// </summary>
    protected const string SchemesFolder2 = @"Schemes";
    protected const string DesktopsFolder2 = @"Desktops";
    /// <inheritdoc />
    public LegacySchemeStorage(
        ILogger logger,
        IStorage storage,
        IFullSchemeFileNameGenerator fileNameGenerator)
        : base(logger, storage, fileNameGenerator)
    {
    }

    /// <inheritdoc />
    protected override IEnumerable<string> EnumSchemeFiles(string fileMask)
    {
        // The incoming mask is used as a directory, so a value "X" becomes "X" combined with
        // "*.agSchm" before the base search runs.
        return base.EnumSchemeFiles(Path.Combine(fileMask, @"*.agSchm"));
    }

    /// <inheritdoc />
    protected override CustomDirAgScheme GetAgScheme(string fileName, AGSchemeInfo info)
    {
        var subSchemeDir = Path.Combine(FullSchemeFileNameGenerator.SchemesDir, SchemesFolder2);
        var subDesktopDir = Path.Combine(FullSchemeFileNameGenerator.DesktopDir, DesktopsFolder2);
        // Only the file name and the GUID from info are passed on, and every scheme built here
        // gets NewFormat set to false.
        return new CustomDirAgScheme(subSchemeDir, subDesktopDir,
            fileName, info.GUID) { NewFormat = false };
    }
}
