/*
 * Lazily loads vector maps by lower-cased file name and caches them; names in the ignore set get
 * null, Disable adds a name and evicts its cached map, and Enable only clears the name so the map
 * reloads on next request.
 */
using Maler;
using NLog;
using System;
using System.Collections.Generic;
using System.Threading;
using TKHelpers.Threads;
using BrariNo;

namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Фабрика рендеров для векторных карт
	/// </summary>
	class VectorRenderFactory : IVectorRenderFactory
	{

		private readonly ILogger logger;

		/// <summary>
		/// Создать ервер фабрики рендеров
		/// </summary>
		/// <param name="logger"></param>
		public VectorRenderFactory(ILogger logger)
		{
			this.logger = logger;
		}

		private readonly Dictionary<string, IVectorMap> vectorMaps = new Dictionary<string, IVectorMap>();
		private readonly ReaderWriterLockSlim vectorMapsLock = new ReaderWriterLockSlim();

		private readonly ThreadSafeObject<HashSet<string>> ignoreMaps =
			new ThreadSafeObject<HashSet<string>>(new HashSet<string>(), false);

		IVectorMap IVectorRenderFactory.GetRenderer(string fileName)
		{
			// Lower-casing makes differently cased paths share one cache entry.
			fileName = fileName.ToLowerInvariant();
			if (ignoreMaps.Read(c => c.Contains(fileName))) return null;

			IVectorMap result;
			// Only one thread holds the upgradeable lock at a time, so the lookup and the add act
			// as one step and a map is never loaded twice concurrently.
			vectorMapsLock.EnterUpgradeableReadLock();
			if (!vectorMaps.TryGetValue(fileName, out result))
			{
				try
				{
					vectorMapsLock.Write(() => vectorMaps.Add(fileName, result = BaseLoader.LoaderByFileName(fileName).CreateMap(fileName, true)));
				}
				catch (Exception ex)
				{
					// A failed load is not cached, so the next call for that name tries again.
					logger.Warn("VectoryRenderFactory.GetRenderer: can't load map '{0}': {1}", fileName, ex.Message);
					result = null;
				}
			}
			vectorMapsLock.ExitUpgradeableReadLock();
			return result;
		}

		void IVectorRenderFactory.Disable(string id)
		{
			ignoreMaps.Write(c =>
				{
					id = id.ToLower();
					if (!c.Contains(id))
						c.Add(id);
					vectorMapsLock.EnterUpgradeableReadLock();
					if (vectorMaps.ContainsKey(id))
						vectorMapsLock.Write(() => vectorMaps.Remove(id));
					vectorMapsLock.ExitUpgradeableReadLock();
				});
		}

		void IVectorRenderFactory.Enable(string id)
		{
			ignoreMaps.Write(c =>
				{
					id = id.ToLower();
					if (c.Contains(id))
						c.Remove(id);
				});
		}
	}
}
