namespace AutoGRAPHMonitor.UI
{
    /// <summary>The senders' messages (a resource class in no file): each text holds its own key.</summary>
    internal static class strings
    {
        internal const string UNABLE_TO_PREPARE_SMTP = "UNABLE_TO_PREPARE_SMTP";
        internal const string INVALID_SMTP_CONFIG = "INVALID_SMTP_CONFIG";
        internal const string INVALID_CLIENT = "INVALID_CLIENT";
        internal const string BAD_TARGET = "BAD_TARGET";
    }
}
