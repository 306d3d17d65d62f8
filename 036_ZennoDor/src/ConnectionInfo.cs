/// <summary>
///     Сведения о подключении к прибору
/// </summary>
internal class ConnectionInfo
{
	/// <summary>
	/// All four fields are readonly and are set only in the constructor, so an instance never
	/// changes after it is built.
	/// </summary>
	private readonly string _name;
	private readonly string _path;
	private readonly string _address;
	private readonly DeviceHandle _device;

	public DeviceHandle Device
	{
		get { return _device; }
	}

	public string Name
	{
		get { return _name; }
	}

	public string Path
	{
		get { return _path; }
	}

	public string Address
	{
		get { return _address; }
	}

	/// <summary>
	/// The constructor stores the arguments exactly as passed, with no null or format checks, so
	/// every property returns whatever the caller supplied.
	/// </summary>
	public ConnectionInfo(DeviceHandle device, string name, string path, string address)
	{
		_name = name;
		_address = address;
		_path = path;
		_device = device;
	}

	public override string ToString()
	{
		// The format arguments are indexed in this order: 0 is Device, 1 is Name, 2 is Path and 3
		// is Address.
		return string.Format(ResourceStrings.DecryptString("", 62544), new object[] { Device, Name, Path, Address });
	}
}
