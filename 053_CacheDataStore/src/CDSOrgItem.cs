/*
 * Holds an organisation's id, name and UID, plus two switches read from its BCFlags that say
 * whether trips and tabular data go to the persistent cache.
 */
using System;
using DBLayer;

namespace CacheDataStore
{
    public class CDSOrgItem
    {
        internal readonly int ID;
        internal readonly string Name;
        internal readonly Guid UID;
        internal readonly bool StoreTrips;
        internal readonly bool StoreTabular;
        internal CDSOrgItem(int id, string name, Guid uid, BCFlags flags)
        {
            ID = id;
            Name = name;
            UID = uid;
            StoreTabular = flags.HasFlag(BCFlags.HasPersistentCacheTabular);
            StoreTrips = flags.HasFlag(BCFlags.HasPersistentCacheTrips);
        }
        /// <summary>
        /// Formats as id and name joined by a slash, for example 12/North.
        /// </summary>
        public override string ToString() => $"{ID}/{Name}";
    }
}
