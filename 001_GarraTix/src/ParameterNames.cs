namespace GarraTix
{
	/// <summary>
	/// Names of parameters the handler looks for.
	/// </summary>
	public static class ParameterNames
	{
		/// <summary>The trip parameter that holds the geographic address (a track with it is addressed).</summary>
		public const string Address_geo = "Address_geo";
	}
}
