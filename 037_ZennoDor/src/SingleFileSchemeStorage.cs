/*
 * Resolves whatever scheme id it is given to one fixed file path, so every scheme operation of the
 * base class uses that single file.
 */
using System;
using NLog;
using ZennoDor.UI.SchemesSynchronization;

internal class SingleFileSchemeStorage : Zip2FilesSchemeContentStorage
{
    private readonly string _filePath;

    public SingleFileSchemeStorage(string filePath, ILogger loggerr, IFullSchemeFileNameGenerator fullSchemeFileNameGeneratorr)
        : base(loggerr, fullSchemeFileNameGeneratorr)
    {
        _filePath = filePath;
    }

    /// <summary>
    /// The schemeId argument is ignored; every id yields the path given to the constructor.
    /// </summary>
    protected override string GetSchemeFileName(Guid schemeId) => _filePath;
}
