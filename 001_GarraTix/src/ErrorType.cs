namespace GarraTix
{
	/// <summary>
	/// How serious a reported error is.
	/// </summary>
	public enum ErrorType
	{
		None,
	}
}
