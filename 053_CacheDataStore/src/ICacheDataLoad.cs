/*
 * Declares one lookup returning cache search results keyed by Guid, for an organization, period
 * and filters.
 */
using System;
using System.Collections.Generic;

namespace CacheDataStore
{
    /// <summary>Данные кэш-поиска</summary>
    public interface ICacheDataLoad
    {
        Dictionary<Guid, CacheFindResult> Find(int idorg, DateTime sd, DateTime ed, string stageName, Guid[] pelrimex, int[] valueInts, Guid[] valueUIDs, bool withValues);
    }
}
