/*
 * Provides the shared base for scheme storages. It checks and keeps a logger and a scheme file
 * name generator, and builds an alternate data stream provider on that logger. It leaves listing,
 * existence checks, loading, saving, removal and server-info access to subclasses. Subclasses can
 * call CheckSchemesDirectory before using the generator's schemes directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using DataLoader;
using NLog;

namespace ZennoDor.UI.SchemeStorage
{
    public abstract class SchemeStorageBase : IServerInfoProvider, ISchemeStorage
    {
        protected const string ServerInfoAdsName = "server-info";
        protected readonly AlternateDataStreamProvider AdsProvider;

        protected readonly ILogger Logger;
        protected readonly SchemesSynchronization.IFullSchemeFileNameGenerator FullSchemeFileNameGenerator;
        public bool UseUac { get; set; } = true;

        /// <summary>
        /// Throws ArgumentNullException for a null logger or generator before any field is
        /// assigned.
        /// </summary>
        protected SchemeStorageBase(ILogger logger, SchemesSynchronization.IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            if (fullSchemeFileNameGenerator == null)
            {
                throw new ArgumentNullException(nameof(fullSchemeFileNameGenerator));
            }

            Logger = logger;
            // Created only after Logger is set, because the provider is given that logger.
            AdsProvider = new AlternateDataStreamProvider(Logger);

            FullSchemeFileNameGenerator = fullSchemeFileNameGenerator;
        }

        public abstract IEnumerable<AGScheme> GetSchemes();
        public abstract bool Exists(Guid schemeId);
        public abstract SchemeOpeningResult Load(Guid schemeId);
        public abstract bool Save(Guid schemeId, SchemeOpeningResult schemeResult);
        public abstract bool Save(Guid schemeId, DesktopStore desktopStore);
        public abstract bool Remove(Guid schemeId);

        public abstract ServerInfo GetServerInfo(Guid schemeId);
        public abstract void SetServerInfo(Guid schemeId, ServerInfo serverInfo);

        /// <summary>
        /// Returns false and logs a warning when the generator's SchemesDir does not exist; it
        /// never creates the directory.
        /// </summary>
        protected bool CheckSchemesDirectory()
        {
            var schemesDir = FullSchemeFileNameGenerator.SchemesDir;
            if (!Directory.Exists(schemesDir))
            {
                Logger.Warn("CheckSchemesDirectory > Схемы отсутствуют, т.к. не найден каталог '{0}'", schemesDir);
                return false;
            }

            return true;
        }
    }
}
