using System.Diagnostics;

/// <summary>
/// The module's debug log (its loading tasks write their steps to it): lines go to the debug listeners,
/// as System.Diagnostics.Debug writes them.
/// </summary>
internal static class Log2
{
	public static void WriteLine(string message) => System.Diagnostics.Debug.WriteLine(message);

	public static void WriteLine(bool condition, string message) => System.Diagnostics.Debug.WriteLineIf(condition, message);

	/// <summary>WriteLine under the other names the loading tasks call.</summary>
	public static void WriteLineIf(bool condition, string message) => WriteLine(condition, message);

	public static void Trace(bool condition, string message) => WriteLine(condition, message);

	/// <summary>Write: WriteLine under the names the module, its task queue and loaders call.</summary>
	public static void Write(string message) => WriteLine(message);

	public static void Write(bool condition, string message) => WriteLine(condition, message);

	public static void Debug(string message) => WriteLine(message);

	public static void Debug(bool condition, string message) => WriteLine(condition, message);

	/// <summary>The format their messages are put in (the message alone).</summary>
	public const string MessageFormat = "{0}";

	/// <summary>The background runner's check: the message is written when the condition fails.</summary>
	public static void ExtendedDebugAssert(bool condition, string message) => WriteLine(!condition, message);
}
