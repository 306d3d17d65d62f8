namespace GarraTix
{
	public partial class DevPrmsGroupInfo
	{
		/// <summary>
		/// The parameter of the groups with the given alias (in the named group only, when a group name is given), the
		/// one with the added value asked for when there are several, and the group it is in (the parameter itself
		/// when it stands alone); null when none has it.
		/// </summary>
		public static DevPrmInfo getPrmInfoByAlias(string groupName, string alias, AddValueType addValueType, DevPrmsGroupInfo[] infos, out DevPrmsGroupInfo group) =>
			FindPrmInfo(groupName, addValueType, infos, prm => prm.alias == alias, out group);

		/// <summary>The same, by the parameter's name.</summary>
		public static DevPrmInfo getPrmInfoByName(string groupName, string name, AddValueType addValueType, DevPrmsGroupInfo[] infos, out DevPrmsGroupInfo group) =>
			FindPrmInfo(groupName, addValueType, infos, prm => prm.name == name, out group);

		private static DevPrmInfo FindPrmInfo(string groupName, AddValueType addValueType, DevPrmsGroupInfo[] infos, System.Func<DevPrmInfo, bool> match, out DevPrmsGroupInfo group)
		{
			group = null;
			DevPrmInfo found = null;
			if (infos == null)
				return null;
			foreach (var item in infos)
			{
				if (item == null)
					continue;
				var members = item is DevPrmInfo single ? new[] { single } : item.devPrmInfoArray;
				if (members == null || (!string.IsNullOrEmpty(groupName) && item.name != groupName && !(item is DevPrmInfo)))
					continue;
				foreach (var prm in members)
				{
					if (prm == null || !match(prm))
						continue;
					if (prm.addValueType == addValueType)
					{
						group = item;
						return prm;
					}
					if (found == null)
					{
						found = prm;
						group = item;
					}
				}
			}
			return found;
		}
	}
}
