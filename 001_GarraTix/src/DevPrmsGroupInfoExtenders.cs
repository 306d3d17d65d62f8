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
	}
}
