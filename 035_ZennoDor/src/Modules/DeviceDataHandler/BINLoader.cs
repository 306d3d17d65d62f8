namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// The loader of a device's binary data file, as the handler sees it: the device model it
	/// read the file for (its type and the finder of its records).
	/// </summary>
	public class BINLoader
	{
		public BINModel Model { get; set; }
	}

	/// <summary>A device model of the binary data: its type number and its record finder.</summary>
	public class BINModel
	{
		public int Type { get; set; }
		public BINFinder Finder { get; set; }
	}

	/// <summary>The finder of a model's records, known by its name (e.g. "v8").</summary>
	public class BINFinder
	{
		public string Name { get; set; }
	}
}
