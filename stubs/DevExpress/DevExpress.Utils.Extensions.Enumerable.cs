// Stand-in for DevExpress.Utils.Extensions (DevExpress is not served by NuGet here): the ForEach over a sequence that
// 012's sorting watcher calls. Only the members the code calls.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils.Extensions
{
	public static class EnumerableExtensions
	{
		/// <summary>Does the action on each item, in order.</summary>
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (var item in source)
				action(item);
		}
	}
}
