namespace GarraTix
{
	/// <summary>
	/// A named group of device parameters; a parameter (DevPrmInfo) is a group's leaf.
	/// </summary>
	public class DevPrmsGroupInfo
	{
		public string name;
		public string caption;
		public StoreMultiCaption description;
		public DevPrmInfo[] devPrmInfoArray;
	}
}
