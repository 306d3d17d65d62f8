/*
 * Holds the cache limits and the remote server timeout for the storage readers.
 */
using System;

namespace AutoGRAPH.Extensions.Storage
{
	public class StorageOptions
	{
		public readonly int RecordsMaxToCache;
		public readonly TimeSpan RecordCacheTime;
		public readonly TimeSpan RemoteServerTimeout;


		/// <summary>
		/// Leaves both cache values at zero, so CacheDisabled is true; only the timeout is set.
		/// </summary>
		public StorageOptions()
		{
			RemoteServerTimeout = TimeSpan.FromSeconds(3);
		}

		public StorageOptions(int recordsMaxToCache, TimeSpan recordCacheTime, TimeSpan remoteServerTimeout)
		{
			RecordCacheTime = recordCacheTime;
			RecordsMaxToCache = recordsMaxToCache;
			RemoteServerTimeout = remoteServerTimeout;
		}

		public bool CacheDisabled => RecordCacheTime == TimeSpan.Zero || RecordsMaxToCache == 0;
	}
}
