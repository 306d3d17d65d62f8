/*
 * Wraps another scheme storage and forwards every call to it unchanged. Only Load and the
 * SchemeOpeningResult overload of Save are timed: each starts a Stopwatch, delegates the call, and
 * logs the elapsed time at Info level in a finally block. The server-info members forward as well,
 * which is how the class also satisfies IServerInfoProvider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using NLog;

namespace ZennoDor.SchemeStorage
{
    public class LogTimeSchemeStorage : ISchemeStorage, IServerInfoProvider
    {
        private readonly ILogger logger;
        private readonly ISchemeStorage schemeStorage;

        public LogTimeSchemeStorage(ILogger logger, ISchemeStorage schemeStorage)
        {
            this.logger = logger;
            this.schemeStorage = schemeStorage;
        }

        public DataLoader.ServerInfo GetServerInfo(Guid schemeId)
        {
            return this.schemeStorage.GetServerInfo(schemeId);
        }

        public void SetServerInfo(Guid schemeId, DataLoader.ServerInfo serverInfo)
        {
            this.schemeStorage.SetServerInfo(schemeId, serverInfo);
        }

        public IEnumerable<AGScheme> GetSchemes()
        {
            return this.schemeStorage.GetSchemes();
        }

        public bool Exists(Guid schemeId)
        {
            return this.schemeStorage.Exists(schemeId);
        }

        public SchemeOpeningResult Load(Guid schemeId)
        {
            var stopWatch = new Stopwatch();
            // On a fresh Stopwatch, Restart simply starts timing from zero.
            stopWatch.Restart();
            // The finally block logs the duration even when the inner load throws, and the
            // exception still reaches the caller.
            try
            {
                return this.schemeStorage.Load(schemeId);
            }
            finally
            {
                stopWatch.Stop();
                this.logger.Info("Scheme loading elapsed: {0}", stopWatch.Elapsed);
            }
        }

        public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Restart();
            try
            {
                return this.schemeStorage.Save(schemeId, schemeResult);
            }
            finally
            {
                stopWatch.Stop();
                this.logger.Info("Scheme saving elapsed: {0}", stopWatch.Elapsed);
            }
        }

        /// <summary>
        /// Desktop-store saves are forwarded without timing or logging.
        /// </summary>
        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return this.schemeStorage.Save(schemeId, desktopStore);
        }

        public bool Remove(Guid schemeId)
        {
            return this.schemeStorage.Remove(schemeId);
        }
    }
}
