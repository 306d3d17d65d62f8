namespace GarraTix
{
	/// <summary>
	/// What an expression of one parameter starts from: the parameter's format.
	/// </summary>
	public class ParameterInitInfo
	{
		public readonly string format;

		public ParameterInitInfo(string format)
		{
			this.format = format;
		}
	}
}
