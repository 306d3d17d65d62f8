/*
 * Implements ICacheDataLoad.Find by returning a new empty dictionary, whatever arguments are
 * passed.
 */
using System;
using System.Collections.Generic;
using DBLayer;

namespace CacheDataStore.MSSQLv2
{
	class CDSLoad : ICacheDataLoad
	{
		public Dictionary<Guid, CacheFindResult> Find(int idorg, DateTime sd, DateTime ed, string stageName, Guid[] pelrimex, int[] valueInts, Guid[] valueUIDs, bool withValues)
		{
			return new Dictionary<Guid, CacheFindResult>();
		}
	}
}
