using System.Collections.Concurrent;

namespace GarraTix
{
	public partial class DataArrays
	{
		/// <summary>The handlers of the loaders' files, by the data row where their loader's records start (the loaders are computed in parallel).</summary>
		public ConcurrentDictionary<int, HandlerArrays.FileHandler> rgtContainers = new ConcurrentDictionary<int, HandlerArrays.FileHandler>();
	}
}
