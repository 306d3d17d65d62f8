namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Names the engine parameters are built with.
	/// </summary>
	internal static class ParamsEngineConst
	{
		/// <summary>
		/// Ends the alias of an engine's working time (its motohours): the engine's alias plus this,
		/// e.g. "Engine1Motohours", the name the trip and stage columns read.
		/// </summary>
		public const string PostfixEngineTimeSpan = "Motohours";
	}
}
