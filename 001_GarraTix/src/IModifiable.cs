namespace GarraTix
{
	/// <summary>
	/// Settings of a parameter that carry a modifier: an object that changes the parameter's values
	/// (the handler looks at the interfaces it implements).
	/// </summary>
	public interface IModifiable
	{
		object modifier { get; }
	}
}
