namespace GarraTix
{
	/// <summary>
	/// Marks the property card module, which the selectors of drivers and implements show their
	/// elements in.
	/// </summary>
	public interface IPropertyCard
	{
	}
}
