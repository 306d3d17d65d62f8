/*
 * Makes every scheme id resolve to the same file name, which is supplied at construction and
 * passed through the base storage.
 */
using System;
using ZennoDor.UI.SchemesSynchronization;
using DataLoader;
using NLog;

class FixedNameSchemeStorage : Zip2FilesSchemeContentStorage
{
    private readonly string _schemeNameFile;
    public FixedNameSchemeStorage(string schemeNameFile, ILogger logger,
        IFullSchemeFileNameGenerator generator) : base(logger, generator)
    {
        this._schemeNameFile = schemeNameFile;
    }

    /// <summary>
    /// The guid is ignored, so all ids share _schemeNameFile.
    /// </summary>
    protected override string GetSchemeFileName(Guid g)
    {
        return this._schemeNameFile;
    }
}
