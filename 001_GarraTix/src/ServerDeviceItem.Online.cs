using System;

namespace GarraTix
{
	/// <summary>
	/// What the online device provider's loaders know of a device (036 ServerLoader, OnlineDeviceLoader): the element,
	/// its serial number, name and group, the device's password on the server and whether its downloaded data is sorted.
	/// </summary>
	public partial class ServerDeviceItem
	{
		public Guid ID { get; }
		public int Serial { get; }
		public string Name { get; }
		public string GroupName { get; }
		public string Password { get; }
		public bool SortData { get; }

		public ServerDeviceItem(Guid id, int serial, string name, string groupName, string password, bool sortData)
		{
			ID = id;
			Serial = serial;
			Name = name;
			GroupName = groupName;
			Password = password;
			SortData = sortData;
		}
	}
}
