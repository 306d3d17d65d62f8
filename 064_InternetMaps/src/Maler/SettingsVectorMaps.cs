namespace Maler
{
	/// <summary>Asked now and then during a long map operation: true stops it.</summary>
	public delegate bool AbortDelegate();

	/// <summary>How a map operation reads the map: the level of detail, and the check that stops it.</summary>
	public class SettingsVectorMaps
	{
		public int levelOfDetail;

		public AbortDelegate ExternalAbortDelegate { get; set; }
	}
}
