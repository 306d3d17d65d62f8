namespace GarraTix
{
	/// <summary>
	/// The kind of a node in an element's properties registry: a property, a directory that groups
	/// properties, or a line of text.
	/// </summary>
	public enum RegistryNodeType
	{
		Property,
		Directory,
		Text,
	}
}
