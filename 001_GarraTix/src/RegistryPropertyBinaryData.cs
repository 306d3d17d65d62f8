namespace GarraTix
{
	/// <summary>
	/// The value of a file property in the properties registry: the file's name (or the path of a
	/// program), its content, and the arguments a program is started with.
	/// </summary>
	public class RegistryPropertyBinaryData
	{
		public string name;
		public byte[] content;
		public string args;
	}
}
