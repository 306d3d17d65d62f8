using System.Collections.Generic;

namespace TKHelpers.Collections
{
	public static class EnumerableExtenders
	{
		/// <summary>
		/// The items in batches of the given size, in their order (the last batch holds the rest); the items are read
		/// as the batches are taken.
		/// </summary>
		public static IEnumerable<T[]> TakeBy<T>(this IEnumerable<T> items, int size)
		{
			var batch = new List<T>(size);
			foreach (var item in items)
			{
				batch.Add(item);
				if (batch.Count < size)
					continue;
				yield return batch.ToArray();
				batch.Clear();
			}

			if (batch.Count > 0)
				yield return batch.ToArray();
		}
	}
}
