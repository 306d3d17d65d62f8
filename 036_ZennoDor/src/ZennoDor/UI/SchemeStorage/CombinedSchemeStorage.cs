/*
 * Presents an ordered set of scheme storages as one storage. Lookups go to the first storage that
 * reports the scheme as existing, so earlier storages take priority. Listing merges all storages
 * and drops later copies of a GUID. Saves always go to the first storage, and setting server info
 * falls back to it when no storage holds the scheme.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix.Logger;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using NLog;

namespace ZennoDor.UI.SchemeStorage
{
    public class CombinedSchemeStorage : ISchemeStorage, IServerInfoProvider
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Order matters: index 0 wins on duplicates and receives every Save. An empty array makes
        /// both Save methods and the SetServerInfo fallback throw, since they call First().
        /// </summary>
        private readonly ISchemeStorage[] _schemeStorages;

        public CombinedSchemeStorage(ILogger logger, params ISchemeStorage[] schemeStorages)
        {
            _logger = logger;
            _schemeStorages = schemeStorages;
        }

        /// <summary>
        /// Lazily yields schemes storage by storage. If storages A and B both hold GUID X, A's copy
        /// is returned and B's is logged as a duplicate and skipped.
        /// </summary>
        public virtual IEnumerable<AGScheme> GetSchemes()
        {
            HashSet<Guid> gettedGuids = new HashSet<Guid>();
            foreach (var storage in _schemeStorages)
            {
                foreach (var scheme in storage.GetSchemes())
                {
                    if (!gettedGuids.Add(scheme.GUID))
                    {
                        _logger.Info("Duplicate scheme with GUID = " + scheme.GUID);
                        continue;
                    }
                    yield return scheme;
                }
            }
        }

        public bool Exists(Guid schemeId)
        {
            return _schemeStorages.Any(e => e.Exists(schemeId));
        }

        /// <summary>
        /// Returns null when no storage has the scheme.
        /// </summary>
        public SchemeOpeningResult Load(Guid schemeId)
        {
            for (int i = 0; i < _schemeStorages.Length; i++)
            {
                var storage = _schemeStorages[i];
                if (storage.Exists(schemeId))
                    return storage.Load(schemeId);
            }
            return null;
        }

        public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            return _schemeStorages.First().Save(schemeId, schemeResult);
        }

        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return _schemeStorages.First().Save(schemeId, desktopStore);
        }

        /// <summary>
        /// Removes only from the first storage holding the scheme, so copies in later storages
        /// stay. Returns true when no storage holds it.
        /// </summary>
        public bool Remove(Guid schemeId)
        {
            for (int i = 0; i < _schemeStorages.Length; i++)
            {
                var storage = _schemeStorages[i];
                if (storage.Exists(schemeId))
                    return storage.Remove(schemeId);
            }
            return true;
        }

        /// <summary>
        /// Null when no storage holds the scheme.
        /// </summary>
        public DataLoader.ServerInfo GetServerInfo(Guid schemeId)
        {
            return _schemeStorages.FirstOrDefault(storage => storage.Exists(schemeId))?.GetServerInfo(schemeId);
        }

        public void SetServerInfo(Guid schemeId, DataLoader.ServerInfo serverInfo)
        {
            (_schemeStorages.FirstOrDefault(storage => storage.Exists(schemeId)) ?? _schemeStorages.First()).SetServerInfo(schemeId, serverInfo);
        }
    }
}
