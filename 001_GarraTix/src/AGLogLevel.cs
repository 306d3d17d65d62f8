namespace GarraTix
{
	/// <summary>
	/// How much the program writes to its log, from everything (Trace) to nothing (Off).
	/// </summary>
	public enum AGLogLevel
	{
		Trace,
		Debug,
		Info,
		Warn,
		Error,
		Fatal,
		Off
	}
}
