namespace RennoNo
{
    internal static class Constants
    {
        public const string ModuleName = "Device data loader";

        public const string DeviceSerialNumberFormat = "D7";
        public const char SNumberAndDateSplitter = '-';
        public const string FilenameDateFormat = "yyMMdd";
        public readonly static string DebugFormat = "Device data loader: {0}";

        public const string UnsortedDirectoryName = "unsorted";

#if DEBUG
        private const bool WriteDebug = true;
#else
        private const bool WriteDebug = false;
#endif

        public static void DebugWriteLine(string message)
        {
            if (WriteDebug)
                System.Diagnostics.Debug.WriteLine(string.Format(DebugFormat, message));
        }
        public static void DebugWriteLineIf(bool condition, string message)
        {
            if (condition)
                DebugWriteLine(message);
        }
    }
}
