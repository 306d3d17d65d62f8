/*
 * Base for scheme storages. It holds a logger, a file-name generator and an alternate-data-stream
 * provider built from that logger, and leaves listing, checking, loading, saving, removing and
 * server-info access to subclasses. Subclasses can call CheckSchemesDirectory first to learn
 * whether the schemes directory exists before they touch files.
 */
using System;
using System.IO;
using NLog;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using DataLoader;

namespace ZennoDor.UI.SchemeStorage;

public abstract class SchemeStorageBase : ISchemeStorage, IServerInfoProvider
{
    /// <summary>
    /// A constant for subclasses; nothing in this base class reads it.
    /// </summary>
    protected const string ServerInfoAdsName = "server-info";

    protected readonly ILogger Logger;
    protected readonly IFullSchemeFileNameGenerator FullSchemeFileNameGenerator;
    protected readonly AlternateDataStreamProvider AdsProvider;

    public bool UseUac { get; set; } = true;

    protected SchemeStorageBase(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
    {
        // Both checks run before any field is set, so AdsProvider is never created with a null
        // logger.
        if (logger == null)
            throw new ArgumentNullException("logger");
        if (fullSchemeFileNameGenerator == null)
            throw new ArgumentNullException("fullSchemeFileNameGenerator");
        Logger = logger;
        FullSchemeFileNameGenerator = fullSchemeFileNameGenerator;
        AdsProvider = new AlternateDataStreamProvider(Logger);
    }

    /// <summary>
    /// Does not throw when the directory is missing: it logs a warning and returns false, and
    /// callers decide whether to skip the work.
    /// </summary>
    protected bool CheckSchemesDirectory()
    {
        string dir = FullSchemeFileNameGenerator.SchemesDir;
        if (!Directory.Exists(dir))
        {
            Logger.Warn("Схемы не будут сохранены/загружены. Не найдена директория схемы {0}", dir);
            return false;
        }

        return true;
    }

    public abstract System.Collections.Generic.IEnumerable<AGScheme> GetSchemes();

    public abstract bool Exists(Guid schemeId);

    public abstract SchemeOpeningResult Load(Guid schemeId);

    public abstract bool Save(Guid schemeId, SchemeOpeningResult schemeResult);

    public abstract bool Save(Guid schemeId, DesktopStore desktopStore);

    public abstract bool Remove(Guid schemeId);

    public abstract ServerInfo GetServerInfo(Guid schemeId);

    public abstract void SetServerInfo(Guid schemeId, ServerInfo serverInfo);
}
