internal class DeviceDescriptor
{
	private readonly string label;

	private readonly string path;

	private readonly string category;

	private readonly DeviceContext context;

	public DeviceContext Context => context;

	public string Label => label;

	public string Path => path;

	public string Category => category;

	public DeviceDescriptor(DeviceContext scheme, string name, string className, string fileName)
	{
		label = name;
		path = className;
		category = fileName;
		context = scheme;
	}

	public override string ToString()
	{
		return string.Format(ResourceStrings.Decrypt("", 63489), Context, Label, Path, Category);
	}
}
