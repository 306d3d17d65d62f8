/*
 * Answers every lookup with an empty dictionary, whatever the organisation, date range, stage
 * name, filter arrays or values flag passed in.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CacheDataStore.Clickhouse {
    class CDSLoad : ICacheDataLoad
    {
        public Dictionary<Guid, CacheFindResult> Find(int idorg, DateTime sd, DateTime ed, string stageName, Guid[] pelrimex, int[] valueInts, Guid[] valueUIDs, bool withValues)
        {
            return new Dictionary<Guid, CacheFindResult>();
        }
    }
}
