/*
 * Contract for an asynchronous lookup by map name and key that is given a synchronous getter.
 */
namespace AutoGRAPH.Extensions
{
	using System;
	using System.Threading.Tasks;

	public interface ICacheMap
    {
		Task<CacheGetResult> Get(string mapName, string key, Func<CacheGetResult> getter);
    }
}
