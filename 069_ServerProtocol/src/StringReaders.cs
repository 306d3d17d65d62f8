// Stand-in for the string readers whose tables are not in the code: each returns a
// placeholder made from the string's number, never the text itself.
internal static class Messages
{
    public static string GetString2(int id)
    {
        return "s" + id;
    }
}

internal static class LocalizedStrings
{
    public static string GetString2(int id)
    {
        return "s" + id;
    }
}

/// <summary>
/// Debug output the protocol code writes when a server lacks a feature.
/// </summary>
internal static class Constants
{
    public static void DebugWriteLineIf(bool condition, string message)
    {
        System.Diagnostics.Debug.WriteLineIf(condition, message);
    }
}

internal static class Assertion
{
    public static void Write(bool condition, string message)
    {
        System.Diagnostics.Debug.WriteLineIf(condition, message);
    }
}

/// <summary>
/// Names and formats the protocol code shares: property names raised in PropertyChanged,
/// the parts of a device file name and the ISO date format.
/// </summary>
internal static class Literal
{
    public const string DeviceSerialNumberPropertyName = "DeviceSerialNumber";
    public const string DatePropertyName = "Date";
    public const string FileTypePropertyName = "Type";
    public const string NameSplitterOne = "-";
    public const string NameSplitterThree = ".";
    public const string FormatDateTimeIso = "yyyy-MM-ddTHH:mm:ss";
}

/// <summary>
/// Trace output of the protocol code.
/// </summary>
internal static class TraceLogger
{
    public static readonly TraceOutput Logger = new TraceOutput();

    internal sealed class TraceOutput
    {
        public void Trace(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
