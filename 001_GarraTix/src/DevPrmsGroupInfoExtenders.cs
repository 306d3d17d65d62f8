using System.Collections.Generic;

namespace GarraTix
{
	public static class DevPrmsGroupInfoExtenders
	{
		/// <summary>
		/// The parameters of the groups, depth first in array order: an entry that is a parameter,
		/// then the parameters under it.
		/// </summary>
		public static DevPrmInfo[] Flatten(this DevPrmsGroupInfo[] groups)
		{
			var result = new List<DevPrmInfo>();
			if (groups != null)
				foreach (var group in groups)
				{
					if (group is DevPrmInfo parameter)
						result.Add(parameter);
					result.AddRange(Flatten(group.devPrmInfoArray));
				}
			return result.ToArray();
		}

		/// <summary>The parameters of the groups that pass the filter.</summary>
		public static IEnumerable<DevPrmInfo> Flatten(this DevPrmsGroupInfo[] groups, System.Func<DevPrmInfo, bool> filter)
		{
			return System.Linq.Enumerable.Where(Flatten(groups), filter);
		}
	}
}
