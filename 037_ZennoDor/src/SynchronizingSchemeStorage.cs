/*
 * Wraps another scheme storage and, when schemes are listed, moves a flat schemes folder into a
 * subfolder before handing the call on; every other call passes straight through to the wrapped
 * storage. GetSchemes is the only method with its own logic. Because it moves entries on disk, the
 * first listing that finds a marker file does the move, and later listings find no marker at the
 * top level and leave the folder alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZennoDor;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using ZennoDor.UI.SchemesSynchronization;
using WeakEvents;

internal class SynchronizingSchemeStorage : ISchemeStorage,IServerInfoProvider
{
    private readonly FullSchemeFileNameGenerator _fileNameGenerator;
    private readonly ISchemeStorage _originalStorage;
    public SynchronizingSchemeStorage(ISchemeStorage originalStorage,FullSchemeFileNameGenerator fileNameGenerator)
    {
        if (originalStorage == null)
        {
            throw new ArgumentNullException(nameof(originalStorage));                
        }
        if (fileNameGenerator == null)
        {
            throw new ArgumentNullException(nameof(fileNameGenerator));
        }
        _originalStorage = originalStorage;
        _fileNameGenerator = fileNameGenerator;
    }
    public IEnumerable<AGScheme>? GetSchemes()
    {

        // A missing schemes folder gives an empty result without asking the wrapped storage.
        if (!Directory.Exists(_fileNameGenerator.SchemesDir))
        {
            return new AGScheme[0];
        }
           
        // EnumerateFiles searches only the top level. Once the marker file has been moved into its
        // subfolder, it no longer matches here. With no match, nothing on disk changes.
        var oldSchemeStorageFile = Directory.EnumerateFiles(_fileNameGenerator.SchemesDir,
            $"*{_fileNameGenerator.GetShs}").FirstOrDefault();
        if (oldSchemeStorageFile == null)
        {
            return _originalStorage.GetSchemes();
        }
        // Files and directories are listed before the new folder is created, so the new folder is
        // not among the entries that get moved.
        var files = Directory.GetFiles(_fileNameGenerator.SchemesDir);
        var dirs = Directory.GetDirectories(_fileNameGenerator.SchemesDir);
        var filename =  Path.GetFileNameWithoutExtension(oldSchemeStorageFile);
        // The subfolder takes the marker's name minus its last extension (for example, main.x
        // becomes main). Every top-level entry, the marker included, then moves under it.
        var newDir = Path.Combine(_fileNameGenerator.SchemesDir, filename);
        Directory.CreateDirectory(newDir);
        foreach (string dir in dirs)
        {
            Directory.Move(dir, Path.Combine(newDir,Path.GetFileName(dir)));
        }
        foreach (var file in files)
        {
            File.Move(file,Path.Combine(newDir, Path.GetFileName(file)));
        }

        return _originalStorage.GetSchemes();
    }

    public bool Exists(Guid schemeId)
    {
        return _originalStorage.Exists(schemeId);
    }

    public SchemeOpeningResult? Load(Guid schemeId)
    {
        return _originalStorage.Load(schemeId);
    }

    public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
    {
        return _originalStorage.Save(schemeId, schemeResult);
    }

    public bool Save(Guid schemeId, DesktopStore desktopStore)
    {
        return _originalStorage.Save(schemeId, desktopStore);
    }

    public bool Remove(Guid schemeId)
    {
        return _originalStorage.Remove(schemeId);
    }

    /// <summary>
    /// Both server-info methods cast the wrapped storage. It must also implement
    /// IServerInfoProvider, or the cast throws InvalidCastException.
    /// </summary>
    public DataLoader.ServerInfo GetServerInfo(Guid schemeId)
    {
        return ((IServerInfoProvider)_originalStorage).GetServerInfo(schemeId);
    }

    public void SetServerInfo(Guid schemeId, DataLoader.ServerInfo serverInfo)
    {
        ((IServerInfoProvider)_originalStorage).SetServerInfo(schemeId, serverInfo);
    }
}
