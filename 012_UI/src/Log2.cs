using System.Diagnostics;

/// <summary>
/// The module's debug log (its loading tasks write their steps to it): lines go to the debug listeners,
/// as System.Diagnostics.Debug writes them; jl is its WriteLine/WriteLineIf.
/// </summary>
internal static class Log2
{
	public static void jl(string message) => System.Diagnostics.Debug.WriteLine(message);

	public static void jl(bool condition, string message) => System.Diagnostics.Debug.WriteLineIf(condition, message);

	/// <summary>jl under the names the loading tasks call.</summary>
	public static void WriteLineIf(bool condition, string message) => jl(condition, message);

	public static void Trace(bool condition, string message) => jl(condition, message);

	/// <summary>Write/WriteLine: jl under the names the module, its task queue and loaders call.</summary>
	public static void Write(string message) => jl(message);

	public static void Write(bool condition, string message) => jl(condition, message);

	public static void WriteLine(bool condition, string message) => jl(condition, message);

	public static void Debug(string message) => jl(message);

	public static void Debug(bool condition, string message) => jl(condition, message);

	/// <summary>The format their messages are put in (the message alone).</summary>
	public const string MessageFormat = "{0}";

	/// <summary>The background runner's check: the message is written when the condition fails.</summary>
	public static void ExtendedDebugAssert(bool condition, string message) => jl(!condition, message);
}
