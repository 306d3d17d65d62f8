/*
 * Presents several scheme storages as one, consulting them in the order given to the constructor,
 * which stores them without checks. Lookups go to the first storage whose Exists returns true.
 * Saves go to the first storage only. Listing merges all storages and drops repeated GUIDs, so an
 * earlier storage shadows the same scheme in a later one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.ServerInfoProvider;
using DataLoader;
using NLog;

namespace ZennoDor.UI.SchemeStorage
{
    /// <summary>
    /// Combines multiple storages into one.
    /// Reading (Exists, Load, GetServerInfo) happens from storages listed first to last.
    /// First storage is used for writing (Save)
    /// </summary>
    public class CombinedSchemeStorage : ISchemeStorage,IServerInfoProvider
    {
        private readonly ILogger _logger;
        private readonly ISchemeStorage[] _schemeStorages;

        public CombinedSchemeStorage(ILogger logger,params ISchemeStorage[] schemeStorages)
        {
            _logger = logger;
            _schemeStorages = schemeStorages;
        }
       
        /// <summary>
        /// Lazy iterator: a storage is read only when the caller's enumeration reaches it. The set
        /// holds GUIDs already returned, so the earliest copy wins. For example, storages A{1,2}
        /// and B{2,3} yield 1, 2, 3 and log a duplicate for 2.
        /// </summary>
        public virtual IEnumerable<AGScheme> GetSchemes()
        {
            HashSet<Guid> pelrimex=new HashSet<Guid>();
            foreach (var schemeStorage in _schemeStorages)
            {
                foreach (var scheme in schemeStorage.GetSchemes())
                {
                    if (pelrimex.Add(scheme.GUID))
                    {
                        yield return scheme;
                    }
                    else
                    {
                        _logger.Info("Дублирование схемы "+scheme.GUID.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if Exists is true for any storage
        /// </summary>
        /// <param name="schemeId"></param>
        /// <returns></returns>
        public bool Exists(Guid schemeId)
        {
            // Any stops at the first storage that reports true, so later storages are not queried.
            return _schemeStorages.Any(e => e.Exists(schemeId));
        }

        /// <summary>
        /// Returns null when no storage has the scheme. The chosen storage's own Load result is
        /// returned as is, even null, without trying later storages.
        /// </summary>
        public SchemeOpeningResult Load(Guid schemeId)
        {
            for (int storageIndex = 0; storageIndex < _schemeStorages.Length; storageIndex++)
            {
                var storage = _schemeStorages[storageIndex];
                if (storage.Exists(schemeId))
                {
                    return storage.Load(schemeId);
                }
            }

            return null;
        }

        /// <summary>
        /// First() throws InvalidOperationException when no storages were given. A saved scheme
        /// shadows copies in later storages, because reads check the first storage first.
        /// </summary>
        public bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
        {
            return  _schemeStorages.First().Save(schemeId, schemeResult);
        }

        public bool Save(Guid schemeId, DesktopStore desktopStore)
        {
            return _schemeStorages.First().Save(schemeId, desktopStore);
        }

        /// <summary>
        /// The matching storage must implement IServerInfoProvider, or the cast throws. Returns
        /// null when no storage reports the scheme.
        /// </summary>
        public DataLoader.ServerInfo GetServerInfo(Guid schemeId)
        {
            for (int i = 0; i < _schemeStorages.Length; i++)
            {
                var storage = _schemeStorages[i];
                if (storage.Exists(schemeId))
                {
                    return ((IServerInfoProvider)storage).GetServerInfo(schemeId);
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first storage that already has the scheme is updated. If none has it, the call
        /// silently does nothing, so the scheme must be saved before its server info is set.
        /// </summary>
        public  void SetServerInfo(Guid schemeId, DataLoader.ServerInfo serverInfo)
        {
            for (int i = 0; i < _schemeStorages.Length; i++)
            {
                var storage = _schemeStorages[i];
                if (storage.Exists(schemeId))
                {
                    ((IServerInfoProvider)storage).SetServerInfo(schemeId, serverInfo);
                    return;
                }
            }
        }
    }
}
