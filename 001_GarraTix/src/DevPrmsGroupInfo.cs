namespace GarraTix
{
	/// <summary>
	/// A named group of device parameters; a parameter (DevPrmInfo) is a group's leaf.
	/// </summary>
	public partial class DevPrmsGroupInfo
	{
		public string name { get; set; } // a property: lists show a parameter by its name (010's gauge parameter list)
		public string caption;
		public StoreMultiCaption description;
		public DevPrmInfo[] devPrmInfoArray;

		/// <summary>
		/// The tabular parameter of the data with the given name, and the group it is in (the parameter
		/// itself when it stands alone); null when the data has none.
		/// </summary>
		public static DevPrmInfo getPrmInfoByName(string name, DataArrays data, out DevPrmsGroupInfo group)
		{
			group = null;
			if (data?.tabularPrmsGroupInfoArray == null) return null;
			foreach (var item in data.tabularPrmsGroupInfoArray)
			{
				if (item is DevPrmInfo prm)
				{
					if (prm.name == name)
					{
						group = prm;
						return prm;
					}
				}
				else if (item?.devPrmInfoArray != null)
				{
					foreach (var member in item.devPrmInfoArray)
					{
						if (member != null && member.name == name)
						{
							group = item;
							return member;
						}
					}
				}
			}
			return null;
		}
	}
}
